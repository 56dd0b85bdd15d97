namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Site Key REST API service.
/// </summary>
public sealed class SiteKeyContract
{
	#region Properties

	/// <summary>
	/// Gets or sets the site key.
	/// </summary>
	/// <value>
	/// The site key.
	/// </value>
	public string SiteKey { get; set; }
	#endregion Properties

	/// <summary>
	/// Initializes a new instance of the <see cref="SiteKeyContract"/> class.
	/// </summary>
	public SiteKeyContract() { SiteKey = string.Empty; }
}
