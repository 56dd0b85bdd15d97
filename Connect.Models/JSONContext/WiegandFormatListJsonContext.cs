namespace Connect.Models.JSONContext
{
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.Models.WiegandFormatPointRecord))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.ListClasses.WiegandFormatList))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.RequestContracts.AddWiegandFormatsContract))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Connect.Models.REST.RequestContracts.Models.WiegandFormatPointRecord>))]
    internal partial class WiegandFormatListJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
