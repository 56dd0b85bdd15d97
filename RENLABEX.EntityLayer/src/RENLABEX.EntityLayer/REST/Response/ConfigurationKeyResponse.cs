/*
 * Controller command response whose body deserializes into a ConfigurationKeyContract.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class ConfigurationKeyResponse : CmdResponse
{
    public ConfigurationKeyContract Body { get; set; }
}
