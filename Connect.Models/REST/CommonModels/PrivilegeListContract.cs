using Connect.Models.REST.RequestContracts.Models;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Request Get privilege ID list responses.
/// </summary>
public sealed class PrivilegeList
{
    #region Property Members

    /// <summary>
    /// Gets or sets the privileges.
    /// </summary>
    public List<PrivilegeContract>? Privileges { get; set; }
    

    /// <summary>
    /// Gets or sets the start index.
    /// </summary>
    public int StartIndex { get; set; }
    #endregion Property Members

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="PrivilegeList"/> class.
    /// </summary>
    public PrivilegeList()
    {
        // Privileges starts as an empty list and StartIndex at 0, the first record for paging.
        StartIndex = 0;
        Privileges = [];
    }
    #endregion Constructor(s)
}
