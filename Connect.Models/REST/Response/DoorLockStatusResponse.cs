/*
 * Connect reply with a DoorLockStatus body. It has no Deserialize of its own, so a call through
 * this type name reaches CmdResponse.Deserialize and yields a CmdResponse without the body.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class DoorLockStatusResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public DoorLockStatus Body { get; set; }

        #region Public Methods

        public DoorLockStatusResponse()
        {
            Body = new DoorLockStatus();
        }

        public DoorLockStatusResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        #endregion
    }
}
