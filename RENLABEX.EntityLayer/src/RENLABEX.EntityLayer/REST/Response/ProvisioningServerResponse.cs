/*
 * Controller command response whose body deserializes into a ProvisioningServerContract.
 */
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Response;

public class ProvisioningServerResponse : CmdResponse
{
    public ProvisioningServerContract Body { get; set; }
}
