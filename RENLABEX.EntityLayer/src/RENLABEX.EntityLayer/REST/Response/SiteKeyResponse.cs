/*
 * Controller command response whose body deserializes into a SiteKeyContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class SiteKeyResponse : CmdResponse
{
    public SiteKeyContract Body { get; set; }
}
