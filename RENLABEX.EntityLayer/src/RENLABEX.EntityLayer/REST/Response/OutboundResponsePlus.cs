/*
 * Controller command response whose body deserializes into OutboundParametersPlus.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class OutboundResponsePlus : CmdResponse
{
    public OutboundParametersPlus Body { get; set; }
}
