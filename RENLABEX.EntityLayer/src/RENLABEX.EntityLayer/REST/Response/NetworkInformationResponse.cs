/*
 * Controller command response whose body deserializes into a NICConfig.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class NetworkInformationResponse : CmdResponse
{
    public NICConfig Body { get; set; }
}
