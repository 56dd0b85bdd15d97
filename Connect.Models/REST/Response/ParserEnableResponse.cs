/*
 * Connect reply with a ParserEnableContract body created up front. No typed Deserialize is
 * declared, so naming this type in a Deserialize call reaches the base method and returns a plain
 * CmdResponse.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class ParserEnableResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public ParserEnableContract Body { get; set; }

        #region Public Methods
        public ParserEnableResponse()
        {
            Body = new ParserEnableContract();
        }

        public ParserEnableResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
