namespace Connect.Models.TCP;

/// <summary>
/// Message class for structured data
/// </summary>
public sealed class OKResponse : Message
{
    #region Public Properties
    /// <summary>
    /// The command line for the response to a request for a command.
    /// </summary>
    public override string ResponseCommand => Responses.OK;

    /// <summary>
    /// The command line for the response to a request for a command.
    /// </summary>
    public override string Command { get => this.ResponseCommand; }
    #endregion

    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public OKResponse() : base() { }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public OKResponse(Message source) : base(source) { }

    /// <summary>
    /// Constructor that builds the object from a raw buffer
    /// </summary>
    /// <param name="buffer">A byte array containing the data for the message</param>
    public OKResponse(byte[] buffer) : this() => RawBytes = buffer;
    #endregion
}
