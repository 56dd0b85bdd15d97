namespace Connect.Models.JSONContext;

[System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
[System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.IndexRangeQuery))]
internal partial class IndexRangeQueryJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
{
}
