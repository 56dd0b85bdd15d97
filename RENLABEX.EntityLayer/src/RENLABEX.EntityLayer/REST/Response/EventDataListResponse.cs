/*
 * Response wrapping an event list. Deserialize returns just the body, or a new empty EventDataList
 * when the JSON is null, has no body or throws while parsing.
 */
using Common.Library;
using System.Text.Json;

namespace RENLABEX.EntityLayer.REST.Response;

public class EventDataListResponse : CmdResponse
{
    public EventDataList? Body { get; set; }

    public static EventDataList Deserialize(string json)
    {
        try
        {
            var response = JsonSerializer.Deserialize<EventDataListResponse>(json, Global.SerializationOptions) ?? new EventDataListResponse();
            return response.Body ?? new EventDataList();
        }
        catch
        {
            return new EventDataList();
        }
    }
}
