namespace Connect.Models.JSONContext
{
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.Settings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.Settings_Site))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    internal partial class SettingsJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
