/*
 * Reply whose "body" is read into a MultiplePointStatusList held in the property named List.
 * Deserialize passes the JSON through the base fix-up, so a body without quotes or braces becomes
 * an error and List keeps its default.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class MultiplePointStatusResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public MultiplePointStatusList List { get; set; }

        #region Public Methods
        public MultiplePointStatusResponse()
        {
            List = new MultiplePointStatusList();
        }

        public MultiplePointStatusResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new MultiplePointStatusResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.MultiplePointStatusResponse);
        }
        #endregion
    }
}
