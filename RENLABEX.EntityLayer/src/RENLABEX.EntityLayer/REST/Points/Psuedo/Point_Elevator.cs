using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Points.Psuedo
{
    /// <summary>
    /// Unlike the Arming and Equipment points, no subscriber or publisher IDs are held here.
    /// </summary>
    public class ElevatorPoint : BasePoint
    {
        /// <summary>
        /// Gets or sets the elevator floor activation time in seconds.
        /// </summary>
        [JsonPropertyName("floorActivationTime")]
        public ushort FloorActivationTime { get; set; }

        /// <summary>
        /// Gets or sets the elevator service activation schedule.
        /// </summary>
        [JsonPropertyName("activationSchedule")]
        public List<ushort> ActivationSchedule { get; set; } = new();

        /// <summary>
        /// Gets or sets the elevator service floor activation schedule.
        /// </summary>
        [JsonPropertyName("floorActivationSchedule")]
        public List<byte> FloorActivationSchedule { get; set; } = new();

        /// <summary>
        /// Gets or sets the elevator service floor enable mask.
        /// </summary>
        [JsonPropertyName("floorEnableMask")]
        public List<byte> FloorEnableMask { get; set; } = new();

        /// <summary>
        /// Only PointType is set here. The three lists start empty from their initializers.
        /// </summary>
        public ElevatorPoint()
        {
            PointType = RENLABEX.EntityLayer.REST.Points.PointFactory.ELEVATOR;
        }

        public override string ToString()
        {
            // List<byte> is read and written in JSON as a number array, not as base64 like a
            // byte[].
            return $"{base.ToString()}, ActivationSchedule: [{string.Join(", ", ActivationSchedule)}], FloorActivationSchedule: [{string.Join(", ", FloorActivationSchedule)}], FloorEnableMask: [{string.Join(", ", FloorEnableMask)}], FloorActivationTime: {FloorActivationTime}";
        }
    }
}
