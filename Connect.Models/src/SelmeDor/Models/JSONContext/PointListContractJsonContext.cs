using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext
{
    /// <summary> Json typeContext class to allow deserialization of the IBasePoint interface </summary>
    [JsonSerializable(typeof(PointListContract))]
    [JsonSerializable(typeof(List<IBasePoint>))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    internal partial class PointListContractJsonContext : JsonSerializerContext { }
}
