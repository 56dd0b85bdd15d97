using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.RequestContracts;

namespace Connect.Models.JSONContext {
    [JsonSerializable(typeof(SetWebUserContract))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    internal partial class SetWebUserContractJsonContext : JsonSerializerContext { }

    [JsonSerializable(typeof(SinglePoint))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    internal partial class SinglePointJsonContext : JsonSerializerContext { }
}
