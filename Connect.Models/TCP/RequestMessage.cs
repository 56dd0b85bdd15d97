namespace Connect.Models.TCP;

/// <summary>
/// Represents a message to be sent to the tunnel.
/// </summary>
public class RequestMessage : Message
{
    #region Public Properties
    /// <summary>
    /// Gets or sets the expected response to the request.
    /// </summary>
    public virtual string ExpectedResponse { get; set; }

    /// <summary>
    /// Gets or sets whether the tunnel should disconnect after sending the response.
    /// </summary>
    public virtual bool DisconnectAfter { get; set; }

    /// <summary>
    /// Gets or sets the maximum amount of time the message should take to process. This is used to set a read timeout for data.
    /// </summary>
    public int MaximumExecutionTime { get; set; }
    #endregion

    #region Constructors
    /// <summary>
    /// Default controlstructor.
    /// </summary>
    public RequestMessage()
    {
        // These defaults apply only to new messages.
        DisconnectAfter = false;
        ExpectedResponse = string.Empty;
        MaximumExecutionTime = 30000;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source message.</param>
    public RequestMessage(Message source) : base(source)
    {
        // The copy constructor leaves DisconnectAfter at its default of false rather than taking
        // it from the source.
        ExpectedResponse = string.Empty;
        MaximumExecutionTime = 30000;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a response message class based on the values in the source message.
    /// </summary>
    /// <param name="source">The response source to build from.</param>
    /// <returns>A populated message class.</returns>
    public virtual Message CreateResponseType(Message source) => source;
    #endregion
} // class RequestMessage
