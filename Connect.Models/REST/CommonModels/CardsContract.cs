using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Request Get card response or Card Template
/// </summary>
public sealed class CardsContract
{
    #region Properties

    /// <summary>
    /// List of cardholders or cards.
    /// </summary>
    [JsonPropertyName("cardholders")]
    public Card[] Cardholders { get; set; }
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="CardsContract"/> class.
    /// </summary>
    public CardsContract()
    {
	    // Starts as an empty array so "cardholders" serializes as [] and callers can enumerate it
	    // without a null check.
	    Cardholders = []; 
    }
    #endregion Constructor(s)
}
