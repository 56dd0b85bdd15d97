namespace Connect.Models.JSONContext
{
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::Connect.Models.Entities.RememberedDevice))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::Connect.Models.Entities.ListClasses.RememberedDeviceList))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::Connect.Models.Entities.RememberedDevice>))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    internal partial class RememberedDeviceJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
