namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// the Parser Server Enable and Disable functionality.
/// </summary>
public sealed class ParserEnableContract
{
    #region Properties

    /// <summary>
    /// Returns true if the Parser Server is enabled on the device.
    /// </summary>
    public int ParserEnable { get; set; }
    #endregion Properties

    /// <summary>
    /// Initializes a new instance of the <see cref="ParserEnableContract"/> class.
    /// </summary>
    public ParserEnableContract()
    {
        // Kept as an int on the wire rather than a bool; defaults to 0.
        ParserEnable = 0;
    }
}
