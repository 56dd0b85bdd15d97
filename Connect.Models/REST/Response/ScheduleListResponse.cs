/*
 * Reply whose "body" is read into a ScheduleListContract. The only state beyond the base fields is
 * Body, which is non-null from construction.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class ScheduleListResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public ScheduleListContract Body { get; set; }

        #region Public Methods

        public ScheduleListResponse()
        {
            Body = new ScheduleListContract();
        }

        public ScheduleListResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
