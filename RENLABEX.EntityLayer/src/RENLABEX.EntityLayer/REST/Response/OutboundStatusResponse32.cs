/*
 * Response wrapping an OutboundStatus32. Deserialize returns just the body, or new
 * OutboundStatus32(false) when the JSON is null, has no body or throws any exception.
 */
using System.Text.Json;

namespace RENLABEX.EntityLayer.REST.Response;

public class OutboundStatusResponse32 : CmdResponse
{
    public OutboundStatus32 Body { get; set; }

    public static OutboundStatus32 Deserialize(string json)
    {
        try
        {
            var response = JsonSerializer.Deserialize<OutboundStatusResponse32>(json, Common.Library.Global.SerializationOptions) ?? new OutboundStatusResponse32();
            return response.Body ?? new OutboundStatus32(false);
        }
        catch { return new OutboundStatus32(false); }
    }
}
