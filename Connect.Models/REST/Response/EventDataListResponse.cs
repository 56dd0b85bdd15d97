/*
 * Connect reply whose "body" is read into an EventDataList. Deserialize hides the base version.
 * Input that throws during fix-up or parsing gives back a fresh instance carrying RawJSON, Success
 * false and an empty DataList.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class EventDataListResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public EventDataList DataList { get; set; }

        #region Public Methods
        public EventDataListResponse()
        {
            DataList = new EventDataList();
        }

        public EventDataListResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new EventDataListResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.EventDataListResponse);
        }
        #endregion
    }
}
