using System.Text.Json.Serialization;
using Connect.Models.REST.CommonModels;

namespace Connect.Models.JSONContext
{
    // Common
    [JsonSerializable(typeof(NICConfig))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    internal partial class NICConfigJsonContext : JsonSerializerContext
    { }
}
