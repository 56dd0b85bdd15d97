using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        WriteIndented = false,
        GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization)]
    [JsonSerializable(typeof(CertificateFile))]
    [JsonSerializable(typeof(CertificateList))]
    [JsonSerializable(typeof(List<CertificateFile>))]
    internal partial class CertificateJsonContext : JsonSerializerContext
    {

    }
}
