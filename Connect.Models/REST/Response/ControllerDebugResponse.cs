/*
 * Connect reply whose "body" maps to a ControllerDebugContract. When it is parsed through the base
 * Deserialize<T>, Success is forced false whenever errors.message is non-empty, even if "result"
 * was true.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class ControllerDebugResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public ControllerDebugContract Body { get; set; }
        #endregion

        #region Public Methods
        public ControllerDebugResponse()
        {
            Body = new ControllerDebugContract();
        }

        public ControllerDebugResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        #endregion
    }
}
