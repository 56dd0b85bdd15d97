using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Converters;

/// <summary>
/// JsonConverter that converts an array of integers to a byte array.
/// Used for converting the EncryptDecryptKey property from JSON array to byte array.
/// </summary>
public sealed class ByteArrayFromIntArrayConverter : JsonConverter<byte[]>
{
    /// <summary>
    /// Reads a JSON array of numbers and converts them to a byte array.
    /// </summary>
    /// <param name="reader">The JSON reader.</param>
    /// <param name="typeToConvert">The type to convert to (byte[]).</param>
    /// <param name="options">Serialization options.</param>
    /// <returns>A byte array containing the converted values.</returns>
    public override byte[] Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Ensure we have an array start token
        if (reader.TokenType != JsonTokenType.StartArray)
        {
            // Only a JSON array is accepted here. The serializer's default form for byte[], a
            // base64 string, is rejected.
            throw new JsonException("Expected start of array.");
        }

        var list = new List<byte>();

        // Read until we reach the end of the array
        while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
        {
            // Expect numeric tokens; throw if other tokens appear.
            if (reader.TokenType != JsonTokenType.Number)
            {
                throw new JsonException($"Expected number, got {reader.TokenType}.");
            }

            // GetByte throws FormatException for any number outside 0–255 or with a fraction, such
            // as 256, -1 or 1.5.
            list.Add(reader.GetByte());
        }

        // The loop stops with the reader on EndArray, which is where a converter must leave it. An
        // input of [] yields an empty array.
        return [.. list];
    }

    /// <summary>
    /// Writes a byte array as a JSON array of integer numbers.
    /// </summary>
    /// <param name="writer">The JSON writer.</param>
    /// <param name="value">The byte array to serialize.</param>
    /// <param name="options">Serialization options.</param>
    public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
    {
        // Bytes are written as numbers rather than base64 so that Read accepts the output. For
        // example, {1, 255} becomes [1,255].
        writer.WriteStartArray();
        foreach (var b in value)
        {
            writer.WriteNumberValue(b);
        }
        writer.WriteEndArray();
    }
}
