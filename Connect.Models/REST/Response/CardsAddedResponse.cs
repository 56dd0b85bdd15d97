/*
 * Carries a Connect reply whose "body" is read into a CardsAdded count. It declares no
 * Deserialize, so CardsAddedResponse.Deserialize binds to the base method and returns a plain
 * CmdResponse.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    public sealed class CardsAddedResponse : CmdResponse
    {
        #region Public Properties
        [JsonPropertyName("body")]
        public CardsAdded Data { get; set; }
        #endregion

        #region Public Methods
        public CardsAddedResponse()
        {
            Data = new CardsAdded();
        }

        public CardsAddedResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
