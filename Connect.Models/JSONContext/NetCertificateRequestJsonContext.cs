using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.RequestContracts;

namespace Connect.Models.JSONContext;


[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(NetCertificateRequest))]
internal partial class NetCertificateRequestJsonContext : JsonSerializerContext
{
}
