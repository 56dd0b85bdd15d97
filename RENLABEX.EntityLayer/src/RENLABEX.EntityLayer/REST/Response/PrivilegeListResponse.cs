/*
 * Controller command response whose body deserializes into a PrivilegeList.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class PrivilegeListResponse : CmdResponse
{
    public PrivilegeList Body { get; set; }
}
