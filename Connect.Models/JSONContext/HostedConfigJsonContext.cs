namespace Connect.Models.JSONContext
{
    using System.Text.Json.Serialization;
    using Connect.Models.Entities;
    using Connect.Models.REST.CommonModels;

    [JsonSerializable(typeof(HostedConfig))]
    [JsonSerializable(typeof(HostedConfigParametersPlus))]
    [JsonSerializable(typeof(HostedConfigParameters32))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    internal partial class HostedConfigJsonContext : JsonSerializerContext
    {
    }
}
