namespace Connect.Models.REST.Interfaces;

/// <summary>
/// contains all elements that identifies the attach host instance of the device
/// </summary>
public interface IHostedConfigParameters
{
    string PrimaryHostAddress { get; set; }
    int PrimaryPort { get; set; }
    string SecondaryHostAddress { get; set; }
    int SecondaryPort { get; set; }
    int RetryInterval { get; set; }
    int MaxRandomRetryInterval { get; set; }
    string SiteKey { get; set; }
    /// <summary>
    /// Read-only here, unlike IDeviceStatus.IsEmpty, so each implementation decides emptiness
    /// itself rather than having callers set it.
    /// </summary>
    bool IsEmpty { get; }
}
