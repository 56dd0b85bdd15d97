/*
 * Controller command response whose body deserializes into a DoorLockStatus.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class DoorLockStatusResponse : CmdResponse
{
    public DoorLockStatus Body { get; set; }
}
