/*
 * Schedule payload with an ID, a description and time spans, each span holding start and end times
 * and a day mask; the list and text start empty.
 */
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST;

public class ScheduleContract
{
    public ScheduleContract()
    {
        Spans = [];
        Description = string.Empty;
    }

    public int Id { get; set; }

    public string Description { get; set; }

    public List<SpansContract> Spans { get; set; }
}

public class SpansContract
{
    public int StartTime { get; set; }
    public int EndTime { get; set; }
    public int DayMask { get; set; }
}
