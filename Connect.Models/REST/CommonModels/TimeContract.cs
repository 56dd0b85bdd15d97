using Connect.Library;
using Connect.Models.JSONContext;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// Date Time Read/Write Operations.
/// </summary>
public sealed class TimeContract
{
	#region Properties

	/// <summary>
	/// Gets or sets the time.
	/// </summary>
	/// <value>
	/// A <see cref="string"/> instance that represents the current device time.
	/// </value>
	public string Time { get; set; }

	/// <summary>
	/// Gets or sets the observance.
	/// </summary>
	/// <value>
	/// A <see cref="string"/> instance that holds the daylight saving time setting.
	/// Valid values are: ignore, observe and observe on.
	/// </value>
	[JsonPropertyName("dstObservance")]
	public string Observance { get; set; }

	/// <summary>
	/// Gets or sets the DST start contract.
	/// </summary>
	/// <value>
	/// A <see cref="DSTContract"/> instance that contains the DST start day and time
	/// configurations.
	/// </value>
	[JsonPropertyName("dstStart")]
	public DSTContract Start { get; set; }

	/// <summary>
	/// Gets or sets the DST end contract.
	/// </summary>
	/// <value>
	/// A <see cref="DSTContract"/> instance that contains the DST end day and time
	/// configurations.
	/// </value>
	[JsonPropertyName("dstEnd")]
	public DSTContract End { get; set; }

	/// <summary>
	/// Gets or sets the device time prescaler.
	/// </summary>
	/// <value>
	/// An int that represents the PINpad display prescaler.
	/// </value>
	public int Prescaler { get; set; }
	#endregion Properties

	#region Constructor(s)

	/// <summary>
	/// Initializes a new instance of the <see cref="TimeContract" /> class.
	/// </summary>
	public TimeContract()
	{
		// Defaults describe a zone with no DST: observance "ignore", an empty start and end pair,
		// and an empty time. Deserialize falls back to these whenever it cannot produce a
		// contract.
		Time = string.Empty;
		Observance = "ignore";
		Start = new DSTContract(true);
		End = new DSTContract();
		Prescaler = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TimeContract"/> class.
    /// </summary>
    /// <param name="dt">The dt.</param>
    /// <param name="tz">The tz.</param>
    public TimeContract(DateTime dt, TimeZoneInfo tz) : this()
    {
        // Zones without DST carry only the base offset, and the DST fields keep the defaults set
        // by this().
        if (!tz.SupportsDaylightSavingTime)
        {
            Time = dt.ToStringWithTimeZone(tz.BaseUtcOffset);
            return;
        }

        // Rules are looked up for dt.Year only. An empty list means no adjustment rule covers that
        // year.
        ICollection<DSTContract> result = GetDSTStartEnd(tz, dt.Year);

        // check if any dst adjustments
        bool startPresent = result.Any(c => c.IsStart);
        bool endPresent = result.Any(c => !c.IsStart);

        // Both a start and an end are required. If either is missing, all DST fields are reset to
        // the defaults so a half-filled pair is never sent.
        if (!startPresent||!endPresent)
        {
            Time = dt.ToStringWithTimeZone(tz.BaseUtcOffset);
            Observance = "ignore";
            Start = new DSTContract(true);
            End = new DSTContract();
            return;
        }

        Start = result.First(c => c.IsStart);
        End = result.First(c => !c.IsStart);

        // A day of 0 is sent as 7, and both ends get the same remap.
        if (Start.DayOfWeek == 0)
        {
            Start.DayOfWeek = 7;
        }

        if (End.DayOfWeek == 0)
        {
            End.DayOfWeek = 7;
        }

        Observance = "observe on";
        // base utc offset
        TimeSpan result2 = tz.BaseUtcOffset;
        // Time always carries the base (standard) offset, even while DST is in effect. The DST
        // rules travel separately in Start and End.
        Time = dt.ToStringWithTimeZone(result2);
    }
	/// <summary>
	/// Deserializes the specified string.
	/// </summary>
	/// <param name="json">The JSON.</param>
	/// <returns>A <see cref="TimeContract"/> that represents the deserialized string.</returns>
	public static TimeContract Deserialize(string json)
	{
		// Null or empty input, unparsable JSON and a literal null all yield a default contract
		// instead of throwing.
		if (string.IsNullOrEmpty(json))
		{
			return new TimeContract();
		}

		try
		{
			TimeContract? timeContract = JsonSerializer.Deserialize<TimeContract>(
				json,
				TimeContractJsonContext.Default.TimeContract);

			return timeContract ?? new TimeContract();
		}
		catch
		{
			return new TimeContract();
		}
	}

	/// <summary>
	/// Serializes the specified data.
	/// </summary>
	/// <param name="data">The data.</param>
	/// <returns>A string that represents the serialized data.</returns>
	public static string Serialize(TimeContract data)
    {
        return JsonSerializer.Serialize(data, TimeContractJsonContext.Default.TimeContract);
    }
	#endregion Constructor(s)

	#region Methods

	/// <summary>
	/// Gets the daylight saving transitions.
	/// </summary>
	/// <param name="tz">The time zone.</param>
	/// <param name="year">The year.</param>
	/// <returns>A <see cref="DSTContract"/> instance that represents the transitions.</returns>
	private static List<DSTContract> GetDSTStartEnd(TimeZoneInfo tz, int year)
	{
		// Returns either an empty list or exactly two items, with the start first and the end
		// second.
		DSTContract dstStart = new DSTContract(true);
		DSTContract dstEnd = new DSTContract(false);

		TimeZoneInfo.AdjustmentRule[] adj = tz.GetAdjustmentRules();

		if (adj.Length == 0)
		{
			return [];
		}

		TimeZoneInfo.AdjustmentRule? current = GetAdjustment(adj, year);

		if (current == null)
		{
			return [];
		}

		// create DSTStart from the first transition
		TimeZoneInfo.TransitionTime transitionStart = current.DaylightTransitionStart;

		dstStart.AddTransition(transitionStart);

		TimeZoneInfo.TransitionTime transitionEnd = current.DaylightTransitionEnd;
		// When the end month comes before the start month (e.g. start October, end April), the end
		// falls in the next year and is read from that year's rule. If no rule covers the next
		// year, the current rule's end is kept.
		int yearInt = year;

		// wrap around DST for international locations 
		if (transitionEnd.Month < transitionStart.Month)
		{
			yearInt += 1;

			TimeZoneInfo.AdjustmentRule? currentOverX = GetAdjustment(adj, yearInt);

            if (currentOverX != null)
            {
                transitionEnd = currentOverX.DaylightTransitionEnd;
            }
		}

		// create DSTEnd from the last transition
		dstEnd.AddTransition(transitionEnd);

		// SetCount makes the count 2 before AsSpan, because CopyTo throws if the destination span
		// is shorter than the source.
		List<DSTContract> result = new List<DSTContract>(2);
		CollectionsMarshal.SetCount(result, 2);
		ReadOnlySpan<DSTContract> span = [dstStart, dstEnd];

		span.CopyTo(CollectionsMarshal.AsSpan(result));

		return result;
	}

	/// <summary>
	/// Gets the current adjustment rule that contains the year.
	/// </summary>
	/// <param name="adjustments">The collection of adjustment rules.</param>
	/// <param name="year">The given year.</param>
	/// <returns>
	/// The adjustment rule instance that contains the year or null.
	/// </returns>
	private static TimeZoneInfo.AdjustmentRule? GetAdjustment(ReadOnlySpan<TimeZoneInfo.AdjustmentRule> adjustments, int year)
	{
		// find the first item where the year is inside the start and end inclusively  
		foreach (TimeZoneInfo.AdjustmentRule current in adjustments)
		{
			// Both bounds compare years only and are inclusive, so a rule starting or ending
			// mid-year matches that whole year. When rules overlap, the first match wins.
			if (current.DateStart.Year <= year)
			{
				if (current.DateEnd.Year >= year)
				{
					return current;
				}
			}
		}

		return null;
	}
	#endregion Methods
}
