/*
 * Holds a PrivilegeList read from "body" beside the base reply fields. Success starts false and
 * stays so until a parse sets it.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class PrivilegeListResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public PrivilegeList Body { get; set; }

        #region Public Methods

        public PrivilegeListResponse()
        {
            Body = new PrivilegeList();
        }

        public PrivilegeListResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
