using Connect.Models.JSONContext;
using Connect.Models.REST.RequestContracts.Models;
using System.Text.Json;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for WiegandFormatPointRecord items
/// </summary>
public sealed class WiegandFormatList : List<WiegandFormatPointRecord>
{
    /// <summary>
    /// Static function to deserialize a JSON string into a object
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static WiegandFormatList Deserialize(string json)
    {
        // Null or empty input gives an empty list, never null.
        if (string.IsNullOrEmpty(json))
            return [];

        try
        {
            // Parse failures are swallowed below and give an empty list. The type must stay
            // registered in WiegandFormatListJsonContext.
            WiegandFormatList? result = JsonSerializer.Deserialize(json, WiegandFormatListJsonContext.Default.WiegandFormatList);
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
    public static string Serialize(WiegandFormatList data)
    {
        return JsonSerializer.Serialize(data, WiegandFormatListJsonContext.Default.WiegandFormatList);
    }
}
