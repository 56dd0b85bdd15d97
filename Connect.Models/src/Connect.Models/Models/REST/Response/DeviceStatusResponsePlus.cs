using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Models.REST.Response.Models;
using Connect.Models.Tools;

namespace Connect.Models.REST.Response;

/// <summary>
/// Represents the device status response information for DESFire Plus readers
/// </summary>
public record DeviceStatusResponsePlus : CmdResponse
{
    /// <summary>
    /// The explicit "body" key overrides the camelCase policy. This stays null until
    /// deserialization fills it.
    /// </summary>
    [JsonPropertyName("body")]
    public DeviceStatusPlus Status { get; set; } = null!;
}
