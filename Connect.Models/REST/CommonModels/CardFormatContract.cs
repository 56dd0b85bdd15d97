namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// General Card Format operations.
/// </summary>
public sealed class CardFormatContract
{
    #region Properties
    /// <summary>
    /// Gets the card format.
    /// </summary>
    /// <value>
    /// A <see cref="string" /> instance that represents the card format.
    /// </value>
    public string CardFormat { get; set; }
    #endregion Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CardFormatContract"/> class.
    /// </summary>
    public CardFormatContract()
    {
        // Starts empty so that ToString never returns null.
        CardFormat = string.Empty;
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Returns the raw format text, so interpolating this contract yields the format itself.
    /// </summary>
    public override string ToString()
    {
        return CardFormat;
    }
    #endregion Methods
}
