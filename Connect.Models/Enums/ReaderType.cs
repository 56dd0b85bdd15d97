namespace Connect.Models.Enums;

/// <summary>
/// enumerates the reader types
/// </summary>
public enum ReaderType : byte
{
    /// <summary>
    /// Wiegand (0)
    /// </summary>
    Wiegand = 0,
    /// <summary>
    /// Pac Serial (1)
    /// </summary>
    PAC_SERIAL = 1,
    /// <summary>
    /// Club Serial (2)
    /// </summary>
    CLUB_SERIAL = 2,
    /// <summary>
    /// OSDP (3)
    /// </summary>
    OSDP = 3
}
