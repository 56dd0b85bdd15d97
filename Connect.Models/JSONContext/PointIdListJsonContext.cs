namespace Connect.Models.JSONContext
{
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(
        WriteIndented = false,
        PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase,
        GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.PointIdList))]
    internal partial class PointIdListJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
