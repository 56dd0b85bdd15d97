namespace Connect.Models.Enums;

/// <summary>
/// enumerates the KeyPadMode values
/// </summary>
public enum KeyPadMode : byte
{
    /// <summary>
    /// Disabled (0) - ignored or deny access
    /// </summary>
    Disabled = 0,
    /// <summary>
    /// CardOnly (1) - authorizes
    /// </summary>
    CardOnly = 1,
    /// <summary>
    /// CardAndPIN (2) - both must be valid
    /// </summary>
    CardAndPIN = 2,
    /// <summary>
    /// CardOrPIN (3) - either may be valid
    /// </summary>
    CardOrPIN = 3,
    /// <summary>
    /// PINOnly (4) - authorizes with PIN
    /// </summary>
    PINOnly = 4
}
