/*
 * Adds a HolidayListContract from "body" to the base fields. Body is non-null after construction
 * and stays so unless the JSON sets "body" to null.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to GetHolidayList
    /// </summary>
    public sealed class HolidayListResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public HolidayListContract Body { get; set; }

        #region Public Methods
        public HolidayListResponse() : base()
        {
            Body = new HolidayListContract();
        }

        public HolidayListResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
