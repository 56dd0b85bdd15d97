/*
 * Controller command response whose body deserializes into a DatabaseEntry.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class DatabaseResponse : CmdResponse
{
    public DatabaseEntry Body { get; set; }
}
