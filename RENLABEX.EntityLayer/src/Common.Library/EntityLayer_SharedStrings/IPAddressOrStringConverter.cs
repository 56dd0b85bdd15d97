/*
 * JSON converter for System.Net.IPAddress that reads a string token into an address and writes an
 * address back as its string form.
 */
using System;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

public class IPAddressOrStringConverter : JsonConverter<IPAddress>
{
    public override IPAddress Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Non-string tokens and strings that fail to parse both come back as null instead of
        // raising an error.
        if (reader.TokenType == JsonTokenType.String)
        {
            if (IPAddress.TryParse(reader.GetString(), out var ipAddress))
            {
                return ipAddress;
            }
            else
            {
                return null;
            }
        }
        return null;
    }

    public override void Write(Utf8JsonWriter writer, IPAddress value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString());
    }
}
