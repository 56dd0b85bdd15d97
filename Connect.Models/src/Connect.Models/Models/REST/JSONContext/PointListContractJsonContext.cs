using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext
{
    [JsonSerializable(typeof(PointListContract))]
    [JsonSerializable(typeof(List<IBasePoint>))]
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
                                 WriteIndented = false)]
    internal partial class PointListContractJsonContext : JsonSerializerContext
    {
    }
}
