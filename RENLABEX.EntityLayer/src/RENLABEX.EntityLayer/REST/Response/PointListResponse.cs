/*
 * Controller command response whose body is a polymorphic PointListContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class PointListResponse : CmdResponse
{
    public PointListContract Body { get; set; }
}
