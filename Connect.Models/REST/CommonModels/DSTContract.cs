using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// the Daylight Saving Time transition dates.
/// </summary>
public sealed class DSTContract
{
	#region Properties

	/// <summary>
	/// Gets or sets month.
	/// </summary>
	/// <value>
	/// The month.
	/// </value>
	public int Month { get; set; }

	/// <summary>
	/// Gets or sets the week in month.
	/// </summary>
	/// <value>
	/// The week in month.
	/// </value>
	public int WeekInMonth { get; set; }

	/// <summary>
	/// Gets or sets the day of week.
	/// </summary>
	/// <value>
	/// The day of week.
	/// </value>
	public int DayOfWeek { get; set; }

	/// <summary>
	/// Gets or sets the hour.
	/// </summary>
	/// <value>
	/// The hour.
	/// </value>
	public int Hour { get; set; }

	/// <summary>
	/// Gets or sets the minute.
	/// </summary>
	/// <value>
	/// The minute.
	/// </value>
	public int Minute { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this instance is the start DST.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance is start; otherwise, <c>false</c>.
	/// </value>
	[JsonIgnore]
	public bool IsStart { get; set; }
	#endregion Properties

	#region Constructor(s)

	/// <summary>
	/// Initializes a new instance of the <see cref="DSTContract"/> class.
	/// </summary>
	public DSTContract()
    {
        Month = 0;
        WeekInMonth = 0;
        DayOfWeek = 0;
        Hour = 0;
        Minute = 0;
        IsStart = false;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DSTContract"/> class.
    /// </summary>
    /// <param name="isStart">if set to <c>true</c> [is start].</param>
    public DSTContract(bool isStart) : this()
    {
        // this() first resets every field to zero, then the flag is applied. IsStart is
        // JsonIgnore, so it never travels in the payload and is known only locally.
        IsStart = isStart;
    }
	#endregion Constructor(s)

	#region Methods

	/// <summary>
	/// This method sets the transition values in the start contract.
	/// </summary>
	/// <param name="trans">A <see cref="System.TimeZoneInfo.TransitionTime"/> instance that
	/// contains the transition values coming from the time zone. </param>
	public void AddTransition(TimeZoneInfo.TransitionTime trans)
    {
        // Copies a TimeZoneInfo transition. Seconds and milliseconds of TimeOfDay are dropped. For
        // example, 02:00 on the second Sunday of March gives Month 3, WeekInMonth 2, DayOfWeek 0
        // (Sunday in System.DayOfWeek), Hour 2 and Minute 0.
        DayOfWeek = (int)trans.DayOfWeek;
        Hour = trans.TimeOfDay.Hour;
        Minute = trans.TimeOfDay.Minute;
        Month = trans.Month;
        WeekInMonth = trans.Week;
    }
    #endregion Methods
}
