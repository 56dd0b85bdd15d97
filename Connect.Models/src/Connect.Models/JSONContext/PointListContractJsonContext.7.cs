using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext
{
    /// <summary>
    /// Source-generated JSON serialization context for <see cref="PointListContract"/> and
    /// lists of <see cref="IBasePoint"/>.
    /// </summary>
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(PointListContract))]
    [JsonSerializable(typeof(List<IBasePoint>))]
    internal partial class PointListContractJsonContext : JsonSerializerContext
    {
    }
}
