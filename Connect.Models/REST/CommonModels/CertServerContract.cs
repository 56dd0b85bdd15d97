namespace Connect.Models.REST.CommonModels;

/// <summary>
/// Carries the certificate server endpoint. The address is empty and the port is 0 until they are
/// set or read from JSON.
/// </summary>
public sealed class CertServerContract
{
    #region Properties

    /// <summary>
    /// Gets or sets the certificate server address.
    /// </summary>
    /// <value>
    /// The certificate server address.
    /// </value>
    public string CertificateServerAddress { get; set; }

    /// <summary>
    /// Gets or sets the certificate server port.
    /// </summary>
    /// <value>
    /// The certificate server port.
    /// </value>
    public int CertificateServerPort { get; set; }
    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="CertServerContract" /> class.
    /// </summary>
    public CertServerContract()
    {
        CertificateServerAddress = string.Empty;
        CertificateServerPort = 0;
    }
}
