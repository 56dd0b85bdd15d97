namespace Connect.Models.Enums;

/// <summary>
/// enumerates the DoorOpenTooLongMode values
/// </summary>
public enum DoorOpenTooLongMode : ushort
{
    /// <summary>
    /// Disabled (0) - normal
    /// </summary>
    Disabled = 0,
    /// <summary>
    /// Normal (1) - DOTL alarm
    /// </summary>
    Normal = 1,
    /// <summary>
    /// InfiniteDelay (2) - no DOTL alarm 
    /// </summary>
    InfiniteDelay = 2
}
