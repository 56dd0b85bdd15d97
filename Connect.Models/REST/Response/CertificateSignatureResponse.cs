/*
 * Holds a Connect reply with a CertificateSignatureContract body. Body starts as an empty contract
 * (Index 0, Signature empty), which is what callers see when the reply has no "body" key.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class CertificateSignatureResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public CertificateSignatureContract Body { get; set; }
        #endregion

        #region Public Methods
        public CertificateSignatureResponse()
        {
            Body = new CertificateSignatureContract();
        }

        public CertificateSignatureResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        #endregion
    }
}
