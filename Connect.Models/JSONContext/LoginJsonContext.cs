using Connect.Models.REST.Response;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext
{
    /// <summary>
    /// System.Text.Json source-generated serialization context for the login response.
    /// Provides reflection-free serialization for assembly trimming support.
    /// </summary>
    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
        WriteIndented = false)]
    [JsonSerializable(typeof(GarbeniaLoginContract))]
    internal partial class LoginJsonContext : JsonSerializerContext { }
}
