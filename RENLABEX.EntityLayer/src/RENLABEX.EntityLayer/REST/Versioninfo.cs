/*
 * Version and build time text, both empty by default; ToString joins them as Version|BuildTime.
 */
namespace RENLABEX.EntityLayer.REST;

public class VersionInfo
{
    public VersionInfo()
    {
        Version = string.Empty;
        BuildTime = string.Empty;
    }

    public string Version { get; set; }
    public string BuildTime { get; set; }

    public override string ToString() => Version + "|" + BuildTime;
}
