namespace Connect.Models.Enums;

/// <summary>
/// Identifies the kind of connection being established.
/// </summary>
public enum ConnectionType
{
    /// <summary>
    /// Used for defaults cases.
    /// </summary>
    NotSet = 99,
    /// <summary>
    /// The eIDC point's host, plus mode.
    /// </summary>
    Plus = 0,
    /// <summary>
    /// The eIDC point's host, plus serial mode.
    /// </summary>
    PlusSerial = 1,
    /// <summary>
    /// The eIDC point's host, 32-bit, mode.
    /// </summary>
    ThirtyTwo = 2,
    /// <summary>
    /// The eIDC point's host, registration mode.
    /// </summary>
    Registration = 3,
    /// <summary>
    /// The eIDC point's host, encrypted registration mode.
    /// </summary>
    RegistrationEncrypted = 4,

}
