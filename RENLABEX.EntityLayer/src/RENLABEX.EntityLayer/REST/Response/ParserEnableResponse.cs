/*
 * Controller command response whose body deserializes into a ParserEnableContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class ParserEnableResponse : CmdResponse
{
    public ParserEnableContract Body { get; set; }
}
