/*
 * Reply whose "body" maps to HostedConfigParametersPlus. Its Deserialize returns the typed
 * instance. Calling CmdResponse.Deserialize on the same text would instead give a base object
 * without Config.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class HostedConfigResponsePlus : CmdResponse
    {
        [JsonPropertyName("body")]
        public HostedConfigParametersPlus Config { get; set; }

        #region Public Methods

        public HostedConfigResponsePlus()
        {
            Config = new HostedConfigParametersPlus();
        }

        public HostedConfigResponsePlus(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new HostedConfigResponsePlus Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.HostedConfigResponsePlus);
        }

        #endregion
    }
}
