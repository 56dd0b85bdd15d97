/*
 * Controller command response whose body deserializes into a DeviceIdContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class DeviceIdResponse : CmdResponse
{
    public DeviceIdContract Body { get; set; }
}
