/*
 * Version response holding version and build time text; ToString joins them as Version|BuildTime.
 */
using Connect.Library;

namespace Connect.Models.REST.Response.Models;

public sealed class VersionInfo
{
	public string Version { get; set; }
	public string BuildTime { get; set; }

	public VersionInfo()
	{
		Version = string.Empty;
		BuildTime = string.Empty;
	}

	public override string ToString() => Version + "|" + BuildTime;
}
