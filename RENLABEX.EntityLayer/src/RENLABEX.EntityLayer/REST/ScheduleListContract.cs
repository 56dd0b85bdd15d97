/*
 * Payload carrying a list of schedules, empty by default.
 */
namespace RENLABEX.EntityLayer.REST;

public class ScheduleListContract
{
    public ScheduleListContract() { Schedules = []; }

    public List<ScheduleContract> Schedules { get; set; }
}
