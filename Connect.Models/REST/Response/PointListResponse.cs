/*
 * Base reply fields plus a PointListContract from "body". Body is created in the constructor.
 * IsEmpty can be preset through the bool constructor because serialization ignores it.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class PointListResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public PointListContract Body { get; set; }

        #region Public Methods
        public PointListResponse()
        {
            Body = new PointListContract();
        }

        public PointListResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
