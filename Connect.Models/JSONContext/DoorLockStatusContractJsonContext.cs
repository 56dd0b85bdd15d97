using System.Text.Json.Serialization;
using Connect.Models.REST.RequestContracts;
using System.Diagnostics.CodeAnalysis;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    [JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.DoorLockStatusContract))]
    internal partial class DoorLockStatusContractJsonContext : JsonSerializerContext
    {
    }
}
