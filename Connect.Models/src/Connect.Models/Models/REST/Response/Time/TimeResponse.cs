using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Models.Tools;

namespace Connect.Models.REST.Response;

/// <summary>
/// Represents the time response information
/// </summary>
public record TimeResponse : CmdResponse<string>
{
}
