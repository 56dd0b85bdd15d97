/*
 * Reads the "body" of a Connect reply into a ConfigurationKeyContract, on top of the base result,
 * cmd and errors. The base class marks IsEmpty as JsonIgnore, so only calling code sets it,
 * through the second constructor.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to getconfigurationkey command to the panel.
    /// </summary>
    public sealed class ConfigurationKeyResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public ConfigurationKeyContract Body { get; set; }
        #endregion

        #region Public Methods
        public ConfigurationKeyResponse()
        {
            Body = new ConfigurationKeyContract();
        }

        public ConfigurationKeyResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
