/*
 * Controller command response whose body deserializes into a ScheduleListContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class ScheduleListResponse : CmdResponse
{
    public ScheduleListContract Body { get; set; }
}
