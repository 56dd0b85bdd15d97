using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Models.Entities;
namespace Connect.Models.JSONContext;

[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(Site))]
[JsonSerializable(typeof(List<Site>))]
internal partial class SiteJsonContext : JsonSerializerContext
{
}
