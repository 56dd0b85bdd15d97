using Connect.Models.Entities.ListClasses;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for firmware items
/// </summary>
public sealed class FirmwareList : List<FirmwareFile>
{
    /// <summary>
    /// Static function to deserialize a JSON string into a object
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static FirmwareList Deserialize(string json)
    {
        // Null or empty input gives an empty list, never null.
        if (string.IsNullOrEmpty(json))
            return [];

        // Any parse failure also gives an empty list, so callers cannot tell malformed JSON from
        // no data.
        try
        {
            // Uses the source-generated context, so FirmwareList must stay registered in
            // FirmwareJsonContext.
            FirmwareList? result = JsonSerializer.Deserialize(json, FirmwareJsonContext.Default.FirmwareList);
            return result ?? [];
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Static function to serialize a object into a JSON string
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string Serialize(FirmwareList data)
    {
        return JsonSerializer.Serialize(data, FirmwareJsonContext.Default.FirmwareList);
    }
}
