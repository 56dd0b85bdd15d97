/*
 * Controller command response whose body is a single PointStatus.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class PointStatusResponse : CmdResponse
{
    public PointStatus Body { get; set; }
}
