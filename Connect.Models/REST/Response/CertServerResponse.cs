/*
 * Pairs the base Connect reply fields with a CertServerContract read from "body". The constructor
 * fills Body up front, so a reply without a "body" key leaves a default contract rather than null.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class CertServerResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public CertServerContract Body { get; set; }
        #endregion

        #region Publbic Methods
        public CertServerResponse()
        {
            Body = new CertServerContract();
        }

        public CertServerResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
