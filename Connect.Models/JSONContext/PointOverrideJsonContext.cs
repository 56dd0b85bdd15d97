using System.Text.Json.Serialization;
using Connect.Models.REST.RequestContracts;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    [JsonSerializable(typeof(PointOverride))]
    internal partial class PointOverrideJsonContext : JsonSerializerContext
    {
    }
}
