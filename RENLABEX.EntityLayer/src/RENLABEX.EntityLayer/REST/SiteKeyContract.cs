/*
 * Single-field payload carrying a site key string, empty by default.
 */
namespace RENLABEX.EntityLayer.REST;

public class SiteKeyContract
{
    public string SiteKey { get; set; } = string.Empty;
}
