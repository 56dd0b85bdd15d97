namespace Connect.Models.Enums;

/// <summary>
/// enumerates the SmartRelockMode values
/// </summary>
public enum SmartRelockMode : ushort
{
    /// <summary>
    /// OnDoorClose (0)  - invalid if point in alarm
    /// </summary>
    OnDoorClose = 0,
    /// <summary>
    /// OnDoorOpen (1) - invalid if point in alarm
    /// </summary>
    OnDoorOpen = 1
}
