using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Models.Extension;
using Connect.Models.REST.Response.Models;
using Connect.Models.Tools;

namespace Connect.Models.REST.Response;

/// <summary>
/// Represents the device status response information for older DESFire readers (32)
/// </summary>
public record DeviceStatusResponse32 : CmdResponse<DeviceStatus32>
{
}
