namespace Connect.Models.REST.Response;

/// <summary>
/// Represents the device software version response information
/// </summary>
public record VersionResponse : CmdResponse<string>
{
}
