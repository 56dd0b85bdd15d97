namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Request to get the provisioning server address and port.
/// </summary>
public sealed class ProvisioningServerContract
{
	#region Properties

	/// <summary>
	/// Gets or sets the provisioning server address.
	/// </summary>
	/// <value>
	/// The provisioning server address.
	/// </value>
	public string ProvisioningServerAddress { get; set; }

    /// <summary>
    /// Gets or sets the provisioning server port.
    /// </summary>
    /// <value>
    /// The provisioning server port.
    /// </value>
    public string ProvisioningServerPort { get; set; }
    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="ProvisioningServerContract"/> class.
    /// </summary>
    public ProvisioningServerContract()
    {
        ProvisioningServerAddress = string.Empty;
        // The port is carried as text, not a number, and defaults to empty.
        ProvisioningServerPort = string.Empty;
    }
}
