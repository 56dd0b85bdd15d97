/*
 * Holds the count read from the JSON key "cardsAdded", defaulting to 0 when that key is absent.
 */
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response.Models
{
    public sealed class CardsAdded
    {
        [JsonPropertyName("cardsAdded")]
        public int CardsAddedCount { get; set; }

        public CardsAdded()
        {
            CardsAddedCount = 0;
        }
    }
}
