/*
 * Reply whose "body" maps to VersionInfo in Data, with a typed Deserialize that hides the base
 * one.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class VersionResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public VersionInfo Data { get; set; }

        #region Public Methods
        public VersionResponse():base()
        {
            Data = new VersionInfo();
        }

        public VersionResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public override string ToString()
        {
            // Only Data is printed, so a failed reply with no body prints the default VersionInfo
            // text and no error.
            return Data.ToString();
        }

        public static new VersionResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.VersionResponse);
        }
        #endregion
    }
}
