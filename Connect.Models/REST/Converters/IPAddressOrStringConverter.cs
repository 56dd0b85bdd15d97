using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Converters;

/// <summary>
/// Custom JSON converter for IPv4 addresses. Reads quoted strings and accepts only
/// strict IPv4 values whose normalized form equals the input; anything else yields null.
/// </summary>
public sealed class IPAddressOrStringConverter : JsonConverter<IPAddress>
{
    public override IPAddress? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Non-string tokens, such as numbers or JSON null, yield a null address.
        if (reader.TokenType == JsonTokenType.String)
        {
            string? value = reader.GetString();
            
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            
            // Strict IPv4 validation: AddressFamily must be InterNetwork AND ToString must equal input exactly
            if (IPAddress.TryParse(value, out IPAddress? ip))
            {
                // IPv6 and other address families are rejected even when they parse.
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    string normalized = ip.ToString();
                    if (value.Equals(normalized, StringComparison.Ordinal))
                    {
                        return ip;
                    }
                }
            }
            
            return null;
        }
        
        return null;
    }

    public override void Write(Utf8JsonWriter writer, IPAddress value, JsonSerializerOptions options)
    {
        // Writes the address in its standard text form, the same form Read accepts.
        writer.WriteStringValue(value.ToString());
    }
}
