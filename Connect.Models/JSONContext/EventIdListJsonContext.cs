using System.Text.Json.Serialization;
using Connect.Models.REST.RequestContracts;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    [JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.EventIdList))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<int>))]
    internal partial class EventIdListJsonContext : JsonSerializerContext
    {
    }
}
