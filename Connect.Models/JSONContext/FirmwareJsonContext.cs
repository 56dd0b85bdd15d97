using System.Collections.Generic;
using System.Text.Json.Serialization;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;

namespace Connect.Models.JSONContext;

[JsonSerializable(typeof(FirmwareFile))]
[JsonSerializable(typeof(FirmwareList))]
[JsonSerializable(typeof(List<FirmwareFile>))]
[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
internal partial class FirmwareJsonContext : JsonSerializerContext
{
}
