using System.Text.Json.Serialization;
using Connect.Models.REST.Response.Models;
using Connect.Models.Tools;

namespace Connect.Models.REST.Response;

/// <summary>
/// Represents hosted configuration response information for older DESFire readers (32 bit)
/// </summary>
public record HostedConfigResponse32 : CmdResponse<ExtraConfig32>
{
}

/// <summary>
/// Represents hosted configuration response information for DESFire Plus readers
/// </summary>
public record HostedConfigResponsePlus : CmdResponse<ExtraConfigPlus>
{
}
