namespace Connect.Models.JSONContext
{
    using global::Connect.Models.REST.CommonModels;
    using global::System.Text.Json.Serialization;

    [JsonSerializable(typeof(TimeContract))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    internal partial class TimeContractJsonContext : JsonSerializerContext
    {
    }
}
