#pragma warning disable CS9113 // Parameter is unread.

namespace Connect.Models.JSONContext;

using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]
internal partial class PointListContractJsonContext : JsonSerializerContext
{
}
