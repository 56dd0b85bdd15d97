namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// querying the debug settings of the device.
/// </summary>
public class ControllerDebugContract
{
	#region Properties

	/// <summary>
	/// Gets or sets the debug level.
	/// </summary>
	/// <value>
	/// The debug level.
	/// </value>
	public int EnableDebugLevel { get; set; }

	/// <summary>
	/// Gets or sets the destination interface.
	/// </summary>
	/// <value>
	/// The destination interface.
	/// </value>
	public string? DestinationIP { get; set; }
    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="ControllerDebugContract"/> class for querying device debug settings.
    /// </summary>
    public ControllerDebugContract()
    {
        // All three values get defaults here, including DestinationPort, which is declared below
        // the constructor. The address starts empty rather than null.
        EnableDebugLevel = 0;
        DestinationIP = string.Empty;
        DestinationPort = 0;
    }

    /// <summary>
    /// Gets or sets the destination port.
    /// </summary>
    /// <value>
    /// The destination port.
    /// </value>
    public int DestinationPort { get; set; }
}
