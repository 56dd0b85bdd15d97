namespace Connect.Models.Enums;

/// <summary>
/// defines certificate download types for the SetCertificateParameters struct
/// </summary>
public enum CertificateDownloadTypes : byte
{
    /// <summary>
    /// Server (0) 
    /// </summary>
    Server = 0,
    /// <summary>
    /// ServerKey (1) 
    /// </summary>
    ServerKey = 1,
    /// <summary>
    /// Client (2) 
    /// </summary>
    Client = 2,
    /// <summary>
    /// ClientDefault (3) Restores factory provisioned cert
    /// </summary>
    ClientDefault,
    /// <summary>
    /// Cert (4) certificate file of a firmware update
    /// </summary>
    Cert = 4,
    /// <summary>
    /// All (5) every certificate of the device
    /// </summary>
    All = 5
}
