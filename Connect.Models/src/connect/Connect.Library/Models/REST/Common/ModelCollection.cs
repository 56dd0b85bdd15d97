using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext;

[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]
[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
internal partial class PointListContractJsonContext : JsonSerializerContext;
