/*
 * Reply whose "body" is read into a TimeContract in Data. The static Deserialize is marked new to
 * hide the base method with one that returns TimeResponse, using this type's entry in
 * CmdResponseJsonContext.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response To GetTime
    /// </summary>
    public sealed class TimeResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public TimeContract Data { get; set; }

        #region Public Methods
        public TimeResponse()
        {
            Data = new TimeContract();
        }

        public TimeResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new TimeResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.TimeResponse);
        }
        #endregion
    }
}
