/*
 * Maps the reply's "body" to a CardsContract exposed as Cards. The typed Deserialize keeps the
 * original text in RawJSON and the regex-adjusted text in ModifiedJSON, so JSONModified shows
 * whether the fix-up changed anything.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class GetCardsResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public CardsContract Cards { get; set; }

        #region Public Methods
        public GetCardsResponse()
        {
            Cards = new CardsContract();
        }

        public GetCardsResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new GetCardsResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.GetCardsResponse);
        }
        #endregion
    }
}
