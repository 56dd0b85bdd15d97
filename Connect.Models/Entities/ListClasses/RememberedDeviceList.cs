using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for RememberedDevice items
/// </summary>
public sealed class RememberedDeviceList : List<RememberedDevice>
{
    /// <summary>
    /// Deserializes a JSON string into a object
    /// </summary>
    /// <param name="json">The json string to deserialize.</param>
    /// <returns>RememberedDevice from the json string.</returns>
    public static RememberedDeviceList Deserialize(string json)
    {
        // Null or empty input gives an empty list, never null.
        if (string.IsNullOrEmpty(json))
            return [];

        try
        {
            // Parse failures are swallowed below and give an empty list. The type must stay
            // registered in RememberedDeviceJsonContext.
            RememberedDeviceList? result = JsonSerializer.Deserialize(json, RememberedDeviceJsonContext.Default.RememberedDeviceList);
            return result ?? [];
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Serializes a object into a JSON string.
    /// </summary>
    /// <param name="data">The data to serialize.</param>
    /// <returns>JSON string from the data.</returns>
    public static string Serialize(RememberedDeviceList data)
    {
        return JsonSerializer.Serialize(data, RememberedDeviceJsonContext.Default.RememberedDeviceList);
    }
}
