using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Points.Psuedo
{
    /// <summary>
    /// The same ID fields as ArmingServicePoint, but with camelCase JSON names and no
    /// PrivilegeSlot.
    /// </summary>
    public class EquipmentServicePoint : BasePoint
    {
        /// <summary>
        /// Gets or sets the status subscriber point ID for equipment service.
        /// </summary>
        [JsonPropertyName("statusSubscriber")]
        public int StatusSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the output subscriber point ID for equipment service.
        /// </summary>
        [JsonPropertyName("outputSubscriber")]
        public int OutputSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the trigger publisher point ID for equipment service.
        /// </summary>
        [JsonPropertyName("triggerPublisher")]
        public int TriggerPublisher { get; set; }

        /// <summary>
        /// Gets or sets the condition publisher point ID for equipment service.
        /// </summary>
        [JsonPropertyName("conditionPublisher")]
        public int ConditionPublisher { get; set; }

        /// <summary>
        /// Gets or sets the reset publisher point ID for equipment service.
        /// </summary>
        [JsonPropertyName("resetPublisher")]
        public int ResetPublisher { get; set; }

        /// <summary>
        /// Gets or sets the input publisher point ID for equipment service.
        /// </summary>
        [JsonPropertyName("inputPublisher")]
        public int InputPublisher { get; set; }

        /// <summary>
        /// Gets or sets the warning subscriber point ID for equipment service.
        /// </summary>
        [JsonPropertyName("warningSubscriber")]
        public int WarningSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the equipment service activation schedule.
        /// </summary>
        [JsonPropertyName("activationSchedule")]
        public List<int> ActivationSchedule { get; set; }

        /// <summary>
        /// ActivationSchedule starts empty rather than null. JSON containing "activationSchedule"
        /// replaces it.
        /// </summary>
        public EquipmentServicePoint()
        {
            PointType = RENLABEX.EntityLayer.REST.Points.PointFactory.EQUIPMENT;
            ActivationSchedule = new List<int>();
        }

        public override string ToString()
        {
            // Every ID field defaults to 0 and appears even when unset.
            return $"{base.ToString()}, StatusSubscriber: {StatusSubscriber}, OutputSubscriber: {OutputSubscriber}, TriggerPublisher: {TriggerPublisher}, ConditionPublisher: {ConditionPublisher}, ResetPublisher: {ResetPublisher}, InputPublisher: {InputPublisher}, WarningSubscriber: {WarningSubscriber}, ActivationSchedule: [{string.Join(", ", ActivationSchedule)}]";
        }

    }
}
