/*
 * Controller command response whose body deserializes into a CertificateSignatureContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class CertificateSignatureResponse : CmdResponse
{
    public CertificateSignatureContract Body { get; set; }
}
