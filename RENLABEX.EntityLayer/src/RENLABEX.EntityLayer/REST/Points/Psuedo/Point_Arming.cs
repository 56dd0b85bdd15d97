namespace RENLABEX.EntityLayer.REST.Points.Psuedo
{
    /// <summary>
    /// No property has a JsonPropertyName attribute, so with PointFactory's options the JSON keys
    /// must match these names exactly, such as "StatusSubscriber".
    /// </summary>
    public class ArmingServicePoint : BasePoint
    {
        /// <summary>
        /// Gets or sets the status subscriber point ID for arming service.
        /// </summary>
        public int StatusSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the output subscriber point ID for arming service.
        /// </summary>
        public int OutputSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the trigger publisher point ID for arming service
        /// </summary>
        public int TriggerPublisher { get; set; }
        /// <summary>
        /// Gets or sets the condition publisher point ID for arming service.
        /// </summary>
        public int ConditionPublisher { get; set; }
    /// <summary>
        /// Gets or sets the reset publisher point ID for arming service.
        /// </summary>
        public int ResetPublisher { get; set; }

        /// <summary>
        /// Gets or sets the input publisher point ID for arming service.
        /// </summary>
        public int InputPublisher { get; set; }

        /// <summary>
        /// Gets or sets the warning subscriber point ID for arming service.
        /// </summary>
        public int WarningSubscriber { get; set; }

        /// <summary>
        /// Gets or sets the arming service activation schedule.
        /// </summary>
        public List<int> ActivationSchedule { get; set; }

        /// <summary>
        /// Gets or sets the arming service privilege slot point ID.
        /// </summary>
        public int PrivilegeSlot { get; set; }

        /// <summary>
        /// Only PointType and ActivationSchedule are set. ActivationSchedule starts empty rather
        /// than null, and every ID field starts at 0.
        /// </summary>
        public ArmingServicePoint()
        {
            PointType = RENLABEX.EntityLayer.REST.Points.PointFactory.ARMING;
            ActivationSchedule = new List<int>();
        }

        public override string ToString()
        {
            // Prints ActivationSchedule in full, so an empty list shows as "[]".
            return $"{base.ToString()}, StatusSubscriber: {StatusSubscriber}, OutputSubscriber: {OutputSubscriber}, TriggerPublisher: {TriggerPublisher}, ConditionPublisher: {ConditionPublisher}, ResetPublisher: {ResetPublisher}, InputPublisher: {InputPublisher}, WarningSubscriber: {WarningSubscriber}, ActivationSchedule: [{string.Join(", ", ActivationSchedule)}], PrivilegeSlot: {PrivilegeSlot}";
        }
    }
}
