/*
 * Reports whether a JSON string deserializes into a given runtime type using the shared serializer
 * options.
 */
using System.Text.Json;
using Common.Library;

namespace RENLABEX.Helper;

public class Serialization
{
    public static bool ValidateJSON(string json, Type objectType)
    {
        try
        {
            // A JSON literal null deserializes to null, so it counts as invalid.
            return JsonSerializer.Deserialize(json, objectType, Global.SerializationOptions) != null;
        }
        catch
        {
            // Any deserialization exception is reported as invalid instead of reaching the caller.
            return false;
        }
    }
}
