using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;

namespace Connect.Models.JSONContext
{
    /// <summary>
    /// Source-generated JSON context for AOT/trimming-compatible serialization of PointListContract.
    /// </summary>
    [JsonSourceGenerationOptions(
        WriteIndented = false,
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(PointListContract))]
    [JsonSerializable(typeof(List<IBasePoint>))]
    internal partial class PointListContractJsonContext : JsonSerializerContext
    {
    }
}
