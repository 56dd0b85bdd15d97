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
    /// <summary>
    /// HTTPS connection to the device.
    /// </summary>
    HTTPS = 5,
    /// <summary>
    /// SSH connection to the device, requests use HTTPS.
    /// </summary>
    SSH = 6,
    /// <summary>
    /// HTTPS connection to the device's web server.
    /// </summary>
    HTTPSWeb = 7,

}
