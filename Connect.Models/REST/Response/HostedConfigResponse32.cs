/*
 * Reply whose "body" maps to HostedConfigParameters32. HostedConfigResponsePlus is the same with
 * HostedConfigParametersPlus. Deserialize uses the matching type info from CmdResponseJsonContext,
 * so each such response type needs its own entry there.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class HostedConfigResponse32 : CmdResponse
    {
        [JsonPropertyName("body")]
        public HostedConfigParameters32 Config { get; set; }

        #region Public Methods
        public HostedConfigResponse32()
        {
            Config = new HostedConfigParameters32();
        }

        public HostedConfigResponse32(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new HostedConfigResponse32 Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.HostedConfigResponse32);
        }
        #endregion
    }
}
