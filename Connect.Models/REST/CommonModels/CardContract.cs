using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// General Card operations.
/// </summary>
public sealed class Card
{
    #region Properties

    /// <summary>
    /// Card Pin.
    /// </summary>
    [JsonPropertyName("pinCode")]
    public int[] PIN { get; set; }

    /// <summary>
    /// The date the card is active.
    /// </summary>
    public string ActivationDate { get; set; }

    /// <summary>
    /// The date the card expires.
    /// </summary>
    public string ExpirationDate { get; set; }

    /// <summary>
    /// Input Group.
    /// </summary>
    public int InGroup { get; set; }

    /// <summary>
    /// Output Group.
    /// </summary>
    public int OutGroup { get; set; }

    /// <summary>
    /// First Name.
    /// </summary>
    public string FirstName { get; set; }

    /// <summary>
    /// Last Name.
    /// </summary>
    public string LastName { get; set; }

	/// <summary>
	/// Site Code. Valid values 0 through 65535.
	/// </summary>
	public int SiteCode { get; set; }

	/// <summary>
	/// Card Code. Valid values 0 through 65535.
	/// </summary>
	public int CardCode { get; set; }
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="Card"/> class.
    /// </summary>
    public Card()
    {
        // The constructor sets every field so a new card never holds null. PIN starts as an empty
        // array, so "pinCode" serializes as [] rather than null.
        PIN = [];
        ActivationDate = string.Empty;
        ExpirationDate = string.Empty;
        InGroup = 0;
        OutGroup = 0;
        FirstName = string.Empty;
        LastName = string.Empty;
        // Zero is within the documented 0 through 65535 range for both SiteCode and CardCode.
        SiteCode = 0;
        CardCode = 0;
    }

    #endregion Constructor(s)
}
