/*
 * Response with a GetTimeContract body; System.Text.Json ignores its DataContract attribute.
 */
using System.Runtime.Serialization;
namespace RENLABEX.EntityLayer.REST.Response;

[DataContract]
public class GetTimeResponse : CmdResponse
{

    public GetTimeContract Body { get; set; }

}
