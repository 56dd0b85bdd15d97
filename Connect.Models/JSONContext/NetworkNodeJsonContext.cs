namespace Connect.Models.JSONContext
{
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.NetworkNode))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.ListClasses.NetworkNodeList))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Connect.Models.Entities.NetworkNode>))]
    internal partial class NetworkNodeJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
