/*
 * Command response whose body defaults to a placeholder NullObject.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class BodyResponse : CmdResponse
{
    public NullObject Body { get; set; } = new();
}
