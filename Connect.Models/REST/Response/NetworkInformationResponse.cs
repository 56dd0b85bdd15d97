/*
 * Reply whose "body" maps to a NICConfig in Network. The typed Deserialize catches every
 * exception: empty text, a null result or an exception each lead to a non-null instance with
 * Success false.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class NetworkInformationResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public NICConfig Network { get; set; }

        #region Public Methods
        public NetworkInformationResponse()
        {
            Network = new NICConfig();
        }

        public NetworkInformationResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new NetworkInformationResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.NetworkInformationResponse);
        }
        #endregion
    }
}
