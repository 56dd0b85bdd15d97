/*
 * Adds a SiteKeyContract from "body" to the base fields. A call to Deserialize through this type
 * binds to CmdResponse.Deserialize, so it yields a CmdResponse, not a SiteKeyResponse.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to getsitekey command to the panel.
    /// </summary>
    public sealed class SiteKeyResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public SiteKeyContract Body { get; set; }

        #region Public Methods

        public SiteKeyResponse()
        {
            Body = new SiteKeyContract();
        }

        public SiteKeyResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        #endregion
    }
}
