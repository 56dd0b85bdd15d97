/*
 * Response wrapping statuses for several points. Deserialize returns only that body, or a new
 * empty MultiplePointStatusList when the JSON is null, lacks a body or fails to parse.
 */
using Common.Library;
using System.Text.Json;

namespace RENLABEX.EntityLayer.REST.Response;

public class MultiplePointStatusResponse : CmdResponse
{
    public MultiplePointStatusList? Body { get; set; }

    public static MultiplePointStatusList Deserialize(string json)
    {
        try
        {
            var response = JsonSerializer.Deserialize<MultiplePointStatusResponse>(json, Global.SerializationOptions) ?? new MultiplePointStatusResponse();
            return response.Body ?? new MultiplePointStatusList();
        }
        catch
        {
            return new MultiplePointStatusList();
        }
    }
}
