using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an alarm service point in the system.
    /// </summary>
    public class AlarmServicePoint : BasePoint
    {
        /// <summary>
        /// Same masks the constructor writes into PointFlag, and the same set as
        /// AccessServicePoint; keep both in step.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.INITIALSCHED_MASK | PointFlagMasks.POLLEVENT_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets the status subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("statusSubscriber")]
        public int StatusSubscriber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the input publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputPublisher")]
        public int InputPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the abort delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("abortDelay")]
        public int AbortDelay { get; set; } = 0;

        /// <summary>
        /// Gets or sets the output subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputSubscriber")]
        public int OutputSubscriber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the condition publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("conditionPublisher")]
        public int ConditionPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the arming schedule.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("armingSchedule")]
        public List<int> ArmingSchedule { get; set; } = [1, 0, 0, 0];

        /// <summary>
        /// Gets or sets the DOTL alarm condition.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlAlarmCondition")]
        public int DotlAlarmCondition { get; set; } = 0;

        /// <summary>
        /// Initializes a new instance of the AlarmServicePoint class.
        /// </summary>
        public AlarmServicePoint()
        {
            // System.Text.Json runs this parameterless constructor when deserializing, so absent
            // properties keep the values set here.
            PointType = "ALARM";
            Description = "Alarm Service";
            // Fresh four-entry list with first entry 1, mirroring LockSchedule in
            // AccessServicePoint. ToString throws if this becomes null.
            ArmingSchedule =
                [
                    1,
                    0,
                    0,
                    0
                ];

            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.INITIALSCHED_MASK |
                                PointFlagMasks.POLLEVENT_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            PointTick = 4;
            DotlAlarmCondition = 0;
        }
        
        /// <summary>
        /// Initializes a new instance of the AlarmServicePoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="inputPublisher">The input publisher ID.</param>
        /// <param name="abortDelay">The abort delay.</param>
        /// <param name="outputSubscriber">The output subscriber ID.</param>
        /// <param name="conditionPublisher">The condition publisher ID.</param>
        public AlarmServicePoint(int index,
                                int inputPublisher,
                                int abortDelay,
                                int outputSubscriber,
                                int conditionPublisher) : this()
        {
            // Parameter order is inputPublisher, abortDelay, outputSubscriber, conditionPublisher,
            // all int, so a swap still compiles. StatusSubscriber and DotlAlarmCondition keep the
            // defaults from this().
            PointId = Index = index;
            InputPublisher = inputPublisher;
            OutputSubscriber = outputSubscriber;
            ConditionPublisher = conditionPublisher;
            AbortDelay = abortDelay;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, StatusSubscriber: {StatusSubscriber}, InputPublisher: {InputPublisher}, AbortDelay: {AbortDelay}, OutputSubscriber: {OutputSubscriber}, ConditionPublisher: {ConditionPublisher}, ArmingSchedule: [{string.Join(", ", ArmingSchedule)}], DotlAlarmCondition: {DotlAlarmCondition}";
        }
    }
}
