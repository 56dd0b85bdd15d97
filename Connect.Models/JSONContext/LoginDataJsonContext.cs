using System.Text.Json.Serialization;
using Connect.Models.Entities;

namespace Connect.Models.JSONContext
{
    [JsonSerializable(typeof(LoginData))]
    [JsonSerializable(typeof(LoginData_Site))]
    [JsonSourceGenerationOptions(
        WriteIndented = true,
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization
    )]
    internal partial class LoginDataJsonContext : JsonSerializerContext
    {
    }
}
