using Connect.Models.JSONContext;
using Connect.Models.REST;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to a request for Event Queue Information.
    /// Contains information about the event queue including number of events, time range, and limits.
    /// </summary>
    public sealed class EventQueueInfoResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public EventQueueInfo Queue { get; set; }
        #endregion

        #region Public Methods
        public EventQueueInfoResponse()
        {
            // Queue starts non-null, an empty EventQueueInfo, so it can be read before any parse.
            Queue = new EventQueueInfo();
        }

        public EventQueueInfoResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        /// <summary>
        /// Hides the base Deserialize; the source-generated type info makes the result this class.
        /// </summary>
        public static new EventQueueInfoResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.EventQueueInfoResponse);
        }
        #endregion
    }
}
