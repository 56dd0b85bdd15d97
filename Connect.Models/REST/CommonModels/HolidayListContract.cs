using Connect.Models.REST.RequestContracts;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Request Get Holiday Id list.
/// </summary>
public sealed class HolidayListContract
{
    #region Properties

    /// <summary>
    /// List of <see cref="T:HolidayContract"/> instances that contain the holiday ID records from the device.
    /// </summary>
    public List<HolidayContract> Holidays { get; set; }

    /// <summary>
    ///  Integer that indicates the starting offset in the database from which to read records(for paging in Finder) for Get Holiday calls.
    /// </summary>
    public int StartIndex { get; set; }
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="HolidayListContract"/> class.
    /// </summary>
    public HolidayListContract()
    {
        // Holidays starts as an empty list, not null. StartIndex 0 means paging reads from the
        // first record in the database.
        Holidays = [];
        StartIndex = 0;
    }

    #endregion Constructor(s)
}
