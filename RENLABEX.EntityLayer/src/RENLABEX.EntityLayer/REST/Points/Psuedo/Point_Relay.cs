using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Points.Psuedo
{
    public class RelayBoardPoint : BasePoint
    {
        /// <summary>
        /// Gets or sets the board address for the relay board.
        /// </summary>
        [JsonPropertyName("boardAddress")]
        public ushort BoardAddress { get; set; }

        /// <summary>
        /// Gets or sets the input connections for the relay board.
        /// </summary>
        [JsonPropertyName("inputs")]
        public List<byte> Inputs { get; set; }

        /// <summary>
        /// Gets or sets the relay connections for the relay board.
        /// </summary>
        [JsonPropertyName("relays")]
        public List<byte> Relays { get; set; }

        /// <summary>
        /// Inputs and Relays start empty. As List&lt;byte&gt;, they are JSON number arrays, not
        /// base64.
        /// </summary>
        public RelayBoardPoint()
        {
            PointType = RENLABEX.EntityLayer.REST.Points.PointFactory.RELAYBOARD;
            Inputs = new List<byte>();
            Relays = new List<byte>();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, BoardAddress: {BoardAddress}, Inputs: [{string.Join(", ", Inputs)}], Relays: [{string.Join(", ", Relays)}]";
        }
    }

}
