/*
 * Builds the set-time request for a controller: the local time with the zone's standard UTC
 * offset, plus daylight-saving start and end rules taken from the TimeZoneInfo adjustment rule
 * covering the date's year. GetDSTStartEnd finds that rule through GetAdjustment, copies each
 * transition's month, week, weekday and time into a DSTContract, and returns the pair or an empty
 * collection. The constructor falls back to default contracts and the ignore observance when
 * either transition is missing.
 */
using System.Collections.Generic;
using Common.Library;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST;

public class SetTimeContract
{
    public SetTimeContract()
    {
        Time = string.Empty;
        Observance = string.Empty;
        Start = new DSTContract(true);
        End = new DSTContract();
    }

    public SetTimeContract(DateTime dt, TimeZoneInfo tz)
    {
        var useDst = tz.SupportsDaylightSavingTime;
        if (useDst)
        {
            var observance = GetDSTStartEnd(tz, dt.Year);
            var start = observance.FirstOrDefault(c => c.IsStart);
            var end = observance.FirstOrDefault(c => !c.IsStart);
            if (start != null)
            {
                Start = start;
            }

            if (end != null)
            {
                End = end;
            }

            // A lone start or end is never sent; if either is missing, daylight saving is disabled
            // and the defaults below replace both.
            if ((start == null) || (end == null)) useDst = false;
        }


        if (!useDst)
        {
            Start = new DSTContract(true);
            End = new DSTContract();
        }

        // DayOfWeek numbers Sunday as 0, and it is sent as 7, so the week runs from Monday 1 to
        // Sunday 7.
        if (Start.DayOfWeek == 0) Start.DayOfWeek = 7;
        if (End.DayOfWeek == 0) End.DayOfWeek = 7;

        Observance = useDst ? "observe on" : "ignore";

        // BaseUtcOffset excludes daylight saving, so the time carries the standard offset even
        // when dt falls inside the DST period.
        var timezoneOffset = tz.BaseUtcOffset;
        Time = dt.ToStringWithTimeZone(timezoneOffset);
    }

    [JsonPropertyName("time")]
    public string Time { get; set; }

    [JsonPropertyName("dstObservance")]
    public string Observance { get; set; }

    [JsonPropertyName("dstStart")]
    public DSTContract Start { get; set; }

    [JsonPropertyName("dstEnd")]
    public DSTContract End { get; set; }

    public static ICollection<DSTContract> GetDSTStartEnd(TimeZoneInfo tz, int year)
    {
        var startDST = new DSTContract(true);
        var endDST = new DSTContract(false);

        ReadOnlySpan<TimeZoneInfo.AdjustmentRule> rules = tz.GetAdjustmentRules();
        if (rules.Length == 0)
        {
            return [];
        }

        var currentRule = GetAdjustment(rules, year);
        if (currentRule == null)
        {
            return [];
        }

        var transition = currentRule.DaylightTransitionStart;
        if (transition.IsFixedDateRule)
        {
            startDST.DayOfWeek = (int)transition.DayOfWeek;
            startDST.Hour = transition.TimeOfDay.Hour;
            startDST.Minute = transition.TimeOfDay.Minute;
            startDST.Month = transition.Month;
            startDST.WeekInMonth = transition.Week;
        }
        else
        {
            GetTransitionInfo(transition, year, startDST);
        }

        transition = currentRule.DaylightTransitionEnd;
        var endYear = year;
        // An end month earlier than the start month means the period crosses the new year, for
        // example starting in October and ending in March. The end is then taken from the rule
        // covering the next year, and if no rule covers it, the current rule's end is kept.
        if (transition.Month < currentRule.DaylightTransitionStart.Month)
        {
            endYear++;
            currentRule = GetAdjustment(rules, endYear);
            if (currentRule != null)
            {
                transition = currentRule.DaylightTransitionEnd;
            }
        }

        if (transition.IsFixedDateRule)
        {
            endDST.DayOfWeek = (int)transition.DayOfWeek;
            endDST.Hour = transition.TimeOfDay.Hour;
            endDST.Minute = transition.TimeOfDay.Minute;
            endDST.Month = transition.Month;
            endDST.WeekInMonth = transition.Week;
        }
        else
        {
            GetTransitionInfo(transition, endYear, endDST);
        }


        ReadOnlySpan<DSTContract> items =
        [
            startDST,
            endDST
        ];
        // Start comes first and end second; the constructor selects them by IsStart rather than by
        // position.
        return [.. items];
    }

    private static TimeZoneInfo.AdjustmentRule GetAdjustment(ReadOnlySpan<TimeZoneInfo.AdjustmentRule> adjustments, int year)
    {
        foreach (var adjustment in adjustments)
        {
            // The year bounds are inclusive and the first matching rule in array order wins; null
            // means no rule covers the year.
            if (adjustment.DateStart.Year > year) continue;
            if (adjustment.DateEnd.Year < year) continue;
            return adjustment;
        }

        return null;
    }

    private static void GetTransitionInfo(TimeZoneInfo.TransitionTime transition, int year, DSTContract dst)
    {
        dst.DayOfWeek = (int)transition.DayOfWeek;
        dst.Hour = transition.TimeOfDay.Hour;
        dst.Minute = transition.TimeOfDay.Minute;
        dst.WeekInMonth = transition.Week;
        dst.Month = transition.Month;
    }
}
