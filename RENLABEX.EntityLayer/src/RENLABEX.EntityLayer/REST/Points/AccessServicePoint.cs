using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an access service point in the system.
    /// </summary>
    public class AccessServicePoint : BasePoint
    {
        /// <summary>
        /// Same masks the constructor ORs into PointFlag; update both together.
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
        /// Gets or sets the output subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputSubscriber")]
        public int OutputSubscriber { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the warning subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("warningSubscriber")]
        public int WarningSubscriber { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the trigger publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("triggerPublisher")]
        public int TriggerPublisher { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the condition publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("conditionPublisher")]
        public int ConditionPublisher { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the reset publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("resetPublisher")]
        public int ResetPublisher { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the door status publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("doorStatusPublisher")]
        public int DoorStatusPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the lock status publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lockStatusPublisher")]
        public int LockStatusPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the smart relock publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("smartRelockPublisher")]
        public int SmartRelockPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the smart relock mode.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("smartRelockMode")]
        public int SmartRelockMode { get; set; } = 1;

        /// <summary>
        /// Gets or sets the bit field.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("bitField")]
        public int BitField { get; set; } = 0;

        /// <summary>
        /// Gets or sets the DOTL (Door Open Too Long) subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlSubscriber")]
        public int DotlSubscriber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the passback delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("passbackDelay")]
        public int PassbackDelay { get; set; } = 0;

        /// <summary>
        /// Gets or sets the passback mode.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("passbackMode")]
        public int PassbackMode { get; set; } = 0;

        /// <summary>
        /// Gets or sets the passback forgive time.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("passbackForgive")]
        public int PassbackForgive { get; set; } = 0;

        /// <summary>
        /// Gets or sets the passback zone in.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("passbackZoneIn")]
        public int PassbackZoneIn { get; set; } = 0;

        /// <summary>
        /// Gets or sets the passback zone out.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("passbackZoneOut")]
        public int PassbackZoneOut { get; set; } = 0;

        /// <summary>
        /// Gets or sets the lock schedule.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lockSchedule")]
        public List<int> LockSchedule { get; set; } = [1, 0, 0, 0];
        
        /// <summary>
        /// Gets or sets the privilege slot.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("privilegeSlot")]
        public int PrivilegeSlot { get; set; } = 0;
        
        /// <summary>
        /// Gets or sets the first-in delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("firstInDelay")]
        public int FirstInDelay { get; set; } = 0;

        /// <summary>
        /// Initializes a new instance of the AccessServicePoint class.
        /// </summary>
        public AccessServicePoint()
        {
            // Member initializers run first, then BasePoint(), then this body, so the values set
            // here are the effective defaults. When System.Text.Json deserializes, it uses this
            // parameterless constructor, so properties missing from the JSON keep these values.
            PointType = "ACCESS";
            Description = "Access Service";
            // Replaces the initializer's list with a new four-entry list whose first entry is 1.
            // ToString throws if this is later set to null, because string.Join rejects a null
            // sequence.
            LockSchedule = 
                [
                    1, 
                    0, 
                    0, 
                    0
                ];

            // Cast to int because BasePoint.PointFlag is an int; the OR must match FLAGS.
            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK | 
                            PointFlagMasks.INITIALSCHED_MASK | 
                            PointFlagMasks.POLLEVENT_MASK | 
                            PointFlagMasks.FORCEEVENT_MASK | 
                            PointFlagMasks.POINTENABLED_MASK);

            PointTick = 4;

            SmartRelockMode = 1;
            PassbackMode = 0;
            FirstInDelay = 0;
            PassbackForgive = 0;
            PassbackZoneIn = 0;
            PassbackZoneOut= 0;
            // PrivilegeSlot starts at 1 here although its initializer says 0, so every constructed
            // instance begins at slot 1.
            PrivilegeSlot = 1;
            FirstInDelay = 0;
            PassbackForgive = 0;
            ConditionPublisher = 0;     /* Not used by the kernel code so we will disable this. */
            ResetPublisher = 0;         /* Not used by the kernel code so we will disable this. */
            LockStatusPublisher = 0;    /* Not used by the kernel code so we will disable this. */
            SmartRelockPublisher = 0;   /* Not used by the kernel code so we will disable this. */
            BitField = 0;
            PassbackMode = 0;
            // PassbackDelay is the only passback setting given a nonzero default (3000).
            PassbackDelay = 3000;
        }

        /// <summary>
        /// Initializes a new instance of the AccessServicePoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="inputPublisher">The input publisher ID.</param>
        /// <param name="outputSubscriber">The output subscriber ID.</param>
        /// <param name="warningSubscriber">The warning subscriber ID.</param>
        /// <param name="triggerPublisher">The trigger publisher ID.</param>
        /// <param name="doorStatusPublisher">The door status publisher ID.</param>
        /// <param name="dotlSubscriber">The DOTL subscriber ID.</param>
        public AccessServicePoint( int index, 
                        int inputPublisher, /* To Access Service */
                        int outputSubscriber, /* From Access Service: (pointOutputClear) */
                        int warningSubscriber, /* From Access Service: (pointOutputClear) */
                        int triggerPublisher, /* To Access Service: (parametersPoint) */
                        int doorStatusPublisher, /* From Access Service: (offOutput) */
                        int dotlSubscriber /* From Access Service: (pointOutputClear)*/) : this()
        {
            // this() has already applied all defaults above; only these seven values are
            // overridden, so StatusSubscriber, ConditionPublisher, ResetPublisher,
            // LockStatusPublisher and SmartRelockPublisher stay 0. All parameters are int, so
            // swapped arguments still compile; the order is index, input, output, warning,
            // trigger, door status, DOTL.
            PointId = Index = index;
            InputPublisher = inputPublisher;
            OutputSubscriber = outputSubscriber;
            WarningSubscriber = warningSubscriber;
            TriggerPublisher = triggerPublisher;
            DoorStatusPublisher = doorStatusPublisher;
            DotlSubscriber = dotlSubscriber;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // StatusSubscriber is not part of this text.
            return $"{base.ToString()}, InputPublisher: {InputPublisher}, OutputSubscriber: {OutputSubscriber}, WarningSubscriber: {WarningSubscriber}, TriggerPublisher: {TriggerPublisher}, ConditionPublisher: {ConditionPublisher}, ResetPublisher: {ResetPublisher}, DoorStatusPublisher: {DoorStatusPublisher}, LockStatusPublisher: {LockStatusPublisher}, SmartRelockPublisher: {SmartRelockPublisher}, SmartRelockMode: {SmartRelockMode}, BitField: {BitField}, DotlSubscriber: {DotlSubscriber}, PassbackDelay: {PassbackDelay}, PassbackMode: {PassbackMode}, PassbackForgive: {PassbackForgive}, PassbackZoneIn: {PassbackZoneIn}, PassbackZoneOut: {PassbackZoneOut}, LockSchedule: [{string.Join(", ", LockSchedule)}], PrivilegeSlot: {PrivilegeSlot}, FirstInDelay: {FirstInDelay}";
        }
    }
}
