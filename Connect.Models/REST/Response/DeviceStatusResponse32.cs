/*
 * Reply whose "body" is read into DeviceStatus32. DeviceStatusResponsePlus has the same shape with
 * a DeviceStatusPlus body.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to GetDeviceStatus
    /// </summary>
    public sealed class DeviceStatusResponse32 : CmdResponse
    {
        [JsonPropertyName("body")]
        public DeviceStatus32 Status { get; set; }

        #region Public Methods

        public DeviceStatusResponse32()
        {
            Status = new DeviceStatus32();
        }

        public DeviceStatusResponse32(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        /// <summary>
        /// Deserializes JSON string to the object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static new DeviceStatusResponse32 Deserialize(string json)
        {
            // Example: {"result":true,"cmd":"x","errors":{"message":"busy"}} parses with Success
            // true, then the base sets Success false because HasErrors is true. Status stays at
            // its default because there is no "body".
            return Deserialize(json, CmdResponseJsonContext.Default.DeviceStatusResponse32);
        }
        #endregion
    }
}
