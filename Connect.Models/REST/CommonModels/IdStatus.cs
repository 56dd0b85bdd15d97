namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Request Get Id/Status.
/// </summary>
public sealed class IdStatus
{
    #region Property Members(s)
    /// <summary>
    /// Gets or sets the Identifier.
    /// </summary>
    /// <value>
    /// An integer that represents the Identifier.
    /// </value>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the status.
    /// </summary>
    /// <value>
    /// An integer status. 0 = Available, 1 = Assigned, 2 = Deleted, 3 = Locked, 4 = Unlocked.
    /// </value>
    public int Status { get; set; }
    #endregion Property Members(s)

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="IdStatus"/> class.
    /// </summary>
    public IdStatus()
    {
        // Defaults to Id 0 with Status 0, which the Status documentation lists as Available.
        Id = 0;
        Status = 0;
    }
    #endregion Constructor(s)
}
