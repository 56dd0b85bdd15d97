/*
 * Provisioning server address and port, both held as text and empty by default.
 */
namespace RENLABEX.EntityLayer.REST;

public class ProvisioningServerContract
{
    public string ProvisioningServerAddress { get; set; } = string.Empty;

    public string ProvisioningServerPort { get; set; } = string.Empty;
}
