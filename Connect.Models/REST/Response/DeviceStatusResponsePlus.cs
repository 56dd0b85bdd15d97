/*
 * Reply whose "body" is read into DeviceStatusPlus. It differs from DeviceStatusResponse32 only in
 * the body type.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to GetDeviceStatus
    /// </summary>
    public sealed class DeviceStatusResponsePlus : CmdResponse
    {
        #region Public Proeprties
        [JsonPropertyName("body")]
        public DeviceStatusPlus Status { get; set; }
        #endregion

        #region Public Methods
        public DeviceStatusResponsePlus()
        {
            Status = new DeviceStatusPlus();
        }

        public DeviceStatusResponsePlus(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        /// <summary>
        /// Deserializes JSON string to the object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static new DeviceStatusResponsePlus Deserialize(string json)
        {
            // A "body" with no quotes or braces inside, such as {device offline}, is rewritten by
            // the base fix-up into errors.message "device offline". Status then stays at its
            // default and Success ends false.
            return Deserialize(json, CmdResponseJsonContext.Default.DeviceStatusResponsePlus);
        }
        #endregion
    }
}
