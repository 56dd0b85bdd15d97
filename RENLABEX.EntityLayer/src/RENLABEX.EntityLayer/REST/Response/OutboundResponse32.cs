/*
 * Controller command response whose body deserializes into OutboundParameters32.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class OutboundResponse32 : CmdResponse
{
    public OutboundParameters32 Body { get; set; }
}
