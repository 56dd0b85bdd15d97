namespace Connect.Models.Enums;

/// <summary>
/// enumerates the eof databases for transfer
/// </summary>
public enum FileTypes : byte
{
    /// <summary>
    /// NOT_SET (0) - starting value
    /// </summary>
    NOT_SET = 0, // starting value
    /// <summary>
    /// DatabaseFile (0) - device data file
    /// </summary>
    DatabaseFile = 0, // device data file
    /// <summary>
    /// WebPage (1) - web page
    /// </summary>
    WebPage = 1, // webpage
    /// <summary>
    /// Firmware (2) - device firmware image
    /// </summary>
    Firmware = 2, // firmware image
    /// <summary>
    /// Certificate (3) - device server certificate
    /// </summary>
    Certificate = 3, // server certificate
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
