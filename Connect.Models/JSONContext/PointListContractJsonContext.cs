using System.Collections.Generic;
using System.Text.Json.Serialization;

using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;

namespace Connect.Models.JSONContext;

[JsonSerializable(typeof(PointListContract))]
[JsonSerializable(typeof(List<IBasePoint>))]
[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
internal partial class PointListContractJsonContext : JsonSerializerContext
{
}
