namespace Connect.Models.JSONContext;

using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.Entities;
using System.Collections.Generic;

[global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.DiscoverData))]
[global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.Entities.FoundNetwork))]
[global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Connect.Models.Entities.FoundNetwork>))]
[global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = true, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
internal partial class DiscoverDataJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
{
}
