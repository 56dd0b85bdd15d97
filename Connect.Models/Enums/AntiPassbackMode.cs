namespace Connect.Models.Enums;

/// <summary>
/// enumerates the AntiPassbackMode values
/// </summary>
public enum AntiPassbackMode : byte
{
    /// <summary>
    /// None (0) - disabled
    /// </summary>
    Normal = 0,
    /// <summary>
    /// None (0) - disabled
    /// </summary>
    Disabled = 0,
    /// <summary>
    /// Soft (1) - issues an apb alarm
    /// </summary>
    Soft = 1,
    /// <summary>
    /// Hard (2) - denies access
    /// </summary>
    Hard = 2,
}
