namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Configuration Key REST API service.
/// </summary>
public sealed class ConfigurationKeyContract
{
	#region Properties

	/// <summary>
	/// Gets or sets the configuration key.
	/// </summary>
	/// <value>
	/// The configuration key.
	/// </value>
	public string? ConfigurationKey { get; set; }
	#endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurationKeyContract"/> class.
    /// </summary>
    public ConfigurationKeyContract() { ConfigurationKey= string.Empty; }
}
