namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the cardreader direction values
/// </summary>
public enum CardReaderDirection : ushort
{
    /// <summary>
    /// in (0) 
    /// </summary>
    In = 0,
    /// <summary>
    /// out (1) 
    /// </summary>
    Out = 1,
}
