/*
 * Controller command response whose body deserializes into a VersionInfo.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class VersionResponse : CmdResponse
{
    public VersionInfo Body { get; set; }
}
