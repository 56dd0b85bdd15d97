/*
 * Response wrapping an OutboundStatusPlus. Deserialize returns only the body, or new
 * OutboundStatusPlus(false) when the JSON is null, has no body or throws any exception.
 */
using System.Text.Json;

namespace RENLABEX.EntityLayer.REST.Response;

public class OutboundStatusResponsePlus : CmdResponse
{
    public OutboundStatusPlus Body { get; set; }

    public static OutboundStatusPlus Deserialize(string json)
    {
        try
        {
            var response = JsonSerializer.Deserialize<OutboundStatusResponsePlus>(json, Common.Library.Global.SerializationOptions) ?? new OutboundStatusResponsePlus();
            return response.Body ?? new OutboundStatusPlus(false);
        }
        catch { return new OutboundStatusPlus(false); }
    }
}
