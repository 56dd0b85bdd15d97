/*
 * Connect reply whose "body" holds a CredentialFormatsList, an object wrapping the
 * "credentialFormats" array. The constructor supplies an empty list, so Body.Formats can be
 * iterated even when no body arrived.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class CredentialFormatsResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public CredentialFormatsList Body { get; set; }
        #endregion

        #region Public Methods
        public CredentialFormatsResponse()
        {
            Body = new CredentialFormatsList();
        }

        public CredentialFormatsResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
