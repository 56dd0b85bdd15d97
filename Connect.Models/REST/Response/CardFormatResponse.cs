/*
 * Carries a Connect reply whose JSON "body" object is read into a CardFormatContract, alongside
 * the base result, cmd and errors fields. Deserialize hides the base version with a typed one that
 * still runs the shared fix-up and error handling in CmdResponse.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class CardFormatResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public CardFormatContract Data { get; set; }
        #endregion

        #region Public Methods
        public CardFormatResponse()
        {
            Data = new CardFormatContract();
        }

        public CardFormatResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public override string ToString()
        {
            // Only Data is printed, not Success or Errors.
            return Data.ToString();
        }

        public static new CardFormatResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.CardFormatResponse);
        }
        #endregion
    }
}
