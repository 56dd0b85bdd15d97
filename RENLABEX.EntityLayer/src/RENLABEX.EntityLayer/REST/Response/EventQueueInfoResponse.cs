/*
 * Controller command response whose body deserializes into an EventQueueInfo.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class EventQueueInfoResponse : CmdResponse
{
    public EventQueueInfo Body { get; set; }
}
