/*
 * Reply with a ProvisioningServerContract body. The bool constructor only records IsEmpty for
 * callers. It does not clear Body, which the default constructor has already filled.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class ProvisioningServerResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public ProvisioningServerContract Body { get; set; }

        #region Public Methods
        public ProvisioningServerResponse()
        {
            Body = new ProvisioningServerContract();
        }

        public ProvisioningServerResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
