using Connect.Models.REST.RequestContracts.Models;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Get schedule id list.
/// </summary>
public sealed class ScheduleListContract
{
    #region Properties

    /// <summary>
    /// Gets or sets the schedules.
    /// </summary>
    /// <value>
    /// List of ScheduleContract
    /// </value>
    public List<ScheduleContract>? Schedules { get; set; }
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduleListContract"/> class.
    /// </summary>
    public ScheduleListContract()
    {
        // Starts as an empty list so a new contract serializes Schedules as [] rather than null.
        Schedules = [];
    }

	#endregion Constructor(s)
}
