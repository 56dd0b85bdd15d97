/*
 * Reply whose "body" maps to PointStatus in PointStatusValue. Deserialize returns the typed
 * object. When errors.message is non-empty after parsing, Success is reset to false even if
 * "result" was true.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class PointStatusResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public PointStatus PointStatusValue { get; set; }

        #region Public Methods
        public PointStatusResponse()
        {
            PointStatusValue = new PointStatus();
        }

        public PointStatusResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new PointStatusResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.PointStatusResponse);
        }
        #endregion
    }
}
