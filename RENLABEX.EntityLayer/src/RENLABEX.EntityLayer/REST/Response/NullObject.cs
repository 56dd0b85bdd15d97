/*
 * Placeholder body whose single Ignore property defaults to the text ignore.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class NullObject
{
    public string Ignore { get; set; } = "ignore";
}
