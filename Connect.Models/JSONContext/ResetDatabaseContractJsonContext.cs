namespace Connect.Models.JSONContext {
    using global::Connect.Models.REST.RequestContracts;
    using global::System.Text.Json.Serialization;
    
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    [JsonSerializable(typeof(ResetDatabaseContract))]
    internal partial class ResetDatabaseContractJsonContext : JsonSerializerContext {
    }
}
