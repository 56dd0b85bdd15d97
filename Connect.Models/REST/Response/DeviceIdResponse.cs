/*
 * Holds a DeviceIdContract from the reply's "body" next to the base fields, plus a typed
 * Deserialize that hides the base one.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response To GetDeviceId Command
    /// </summary>
    public sealed class DeviceIdResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public DeviceIdContract Data { get; set; }
        #endregion

        #region Public Methods
        public DeviceIdResponse()
        {
            Data = new DeviceIdContract();
        }

        public DeviceIdResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public override string ToString()
        {
            // Prints only Data, so logging this response shows nothing of Success or Errors.
            return Data.ToString();
        }

        public static new DeviceIdResponse Deserialize(string json)
        {
            // Empty input returns a fresh instance with Success false and RawJSON set. Any
            // exception during parsing returns that same fresh instance.
            return Deserialize(json, CmdResponseJsonContext.Default.DeviceIdResponse);
        }
        #endregion
    }
}
