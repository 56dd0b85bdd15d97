/*
 * Controller command response whose body deserializes into a CertServerContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class CertServerResponse : CmdResponse
{
    public CertServerContract Body { get; set; }
}
