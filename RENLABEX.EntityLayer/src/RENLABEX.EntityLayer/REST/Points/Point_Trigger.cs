using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Trigger Point within the RENLABEX access control system.
    /// This point manages signal timing by controlling when signals are published
    /// and the timing behavior of signal processing operations.
    /// </summary>
    public class TriggerPoint : BasePoint
    {
        /// <summary>
        /// Point flags defining trigger behavior and characteristics.
        /// Combines POINTFORCE_MASK (0x0010), INITIALSCHED_MASK, POLLEVENT_MASK, FORCEEVENT_MASK (0x1000), and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.INITIALSCHED_MASK | PointFlagMasks.POLLEVENT_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets the Publisher ID used for initial signal publishing.
        /// This defines where the trigger point initially publishes its signals
        /// to start the signal timing cycle.
        /// </summary>
        /// <value>The Publisher point ID for initial signal publishing</value>
        [JsonPropertyName("iniTriggerPublisher")]
        public int IniTriggerPublisher
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the trigger mode determining how the trigger point operates.
        /// Different modes affect when and how signals are published and processed.
        /// </summary>
        /// <value>The trigger mode (operational pattern for signal timing)</value>
        [JsonPropertyName("activationMode")]
        public int ActivationMode
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the validation delay time in milliseconds.
        /// This specifies how long the system waits after receiving an initial signal
        /// before validating that the signal is still appropriate for the current state.
        /// </summary>
        /// <value>The validation delay time in milliseconds</value>
        [JsonPropertyName("validationDelay")]
        public int ValidationDelay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the subscriber point ID for validation signals.
        /// This defines which subscriber will be notified when validation processing occurs.
        /// </summary>
        /// <value>The Subscriber point ID for validation signal handling</value>
        [JsonPropertyName("validationSignalSubscriber")]
        public int ValidationSignalSubscriber
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the preactivation delay time in milliseconds.
        /// This specifies how long to wait before preconditioning for the main signal event
        /// after validation has been completed successfully.
        /// </summary>
        /// <value>The preactivation delay time in milliseconds</value>
        [JsonPropertyName("preactivationDelay")]
        public int PreactivationDelay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the subscriber point ID for preactivation signals.
        /// This defines which subscriber will be notified during the preactivation phase.
        /// </summary>
        /// <value>The Subscriber point ID for preactivation signal handling</value>
        [JsonPropertyName("preactivationSignalSubscriber")]
        public int PreactivationSignalSubscriber
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the before termination delay time in milliseconds.
        /// This specifies the time between successful validation and when the trigger
        /// comes out of reset, at which point the system can retest the trigger
        /// to assess if it is safe to terminate the event.
        /// </summary>
        /// <value>The before termination delay time in milliseconds</value>
        [JsonPropertyName("beforeTerminationDelay")]
        public int BeforeTerminationDelay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the termination delay time in milliseconds.
        /// This specifies the time between when the main event dies off and
        /// when an off validation signal is sent to subscribers.
        /// </summary>
        /// <value>The termination delay time in milliseconds</value>
        [JsonPropertyName("terminationDelay")]
        public int TerminationDelay
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the subscriber point ID for termination signals.
        /// This defines which subscriber will be notified when termination processing occurs.
        /// </summary>
        /// <value>The Subscriber point ID for termination signal handling</value>
        [JsonPropertyName("terminationSignalSubscriber")]
        public int TerminationSignalSubscriber
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets a list of 4 Schedule point IDs defining possible signal scripts
        /// allowed to run for the trigger point. The trigger mode determines which schedule
        /// is used for letting the trigger run or not run, and how many schedules take part in the process.
        /// </summary>
        /// <value>Integer list of 4 schedule point IDs for signal timing control</value>
        [JsonPropertyName("operationSchedule")]
        public List<int> OperationSchedule
        {
            get;set;
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TriggerPoint with default settings.
        /// </summary>
        public TriggerPoint() : base()
        {
            // Set the default point type
            PointType = PointFactory.TRIGGER;
            Description = "Trigger Point";
            // Capacity 4 and SetCount 4 give a list of exactly four slots without four Add calls.
            var triggerPoints = new List<int>(4);
            CollectionsMarshal.SetCount(triggerPoints, 4);
            // The span is a view of the list's backing array. It stays valid only while the list
            // is not resized, and all writes finish before the list is exposed.
            var span = CollectionsMarshal.AsSpan(triggerPoints);
            int idx = 0;
            // All four slots are written explicitly, so the default schedule is always [1, 0, 0,
            // 0].
            span[idx++] = 1; // Default value for first schedule point
            span[idx++] = 0;
            span[idx++] = 0;
            span[idx++] = 0;
            // JSON containing "operationSchedule" replaces this list, so the deserialized length
            // may differ from 4.
            OperationSchedule = triggerPoints;
            // FLAGS adds INITIALSCHED_MASK and POLLEVENT_MASK to the reader and tamper
            // combination.
            PointFlag = (ushort)FLAGS;
            ActivationMode = (int)TriggerMode.NORMAL;
            // BeforeTerminationDelay is the only non-zero delay default. The other delays and
            // subscriber IDs start at 0.
            BeforeTerminationDelay = 40;
            ValidationDelay = 0;
            TerminationDelay = 0;
            IniTriggerPublisher = 0;
            ValidationSignalSubscriber = 0;
            PreactivationDelay = 0;
            PreactivationSignalSubscriber = 0;
            TerminationSignalSubscriber = 0;
        }

        /// <summary>
        /// Initializes a new instance of the TriggerPoint class with a specified index and initial publisher.
        /// </summary>
        /// <param name="index">The index/identifier for this trigger point</param>
        /// <param name="initialPublisher">The Publisher point ID for initial signal publishing</param>
        /// <param name="offset">Pin offset.</param>
        public TriggerPoint(int index, int initialPublisher, int offset) : this()
        {
            // PointId and Index always start equal here.
            PointId = Index = index;
            IniTriggerPublisher = initialPublisher;
            // The pin offset is stored in PointRefNo.
            PointRefNo = offset;
        }

        /// <summary>
        /// Initializes a new instance of the TriggerPoint class with index, publisher, mode, and delays.
        /// </summary>
        /// <param name="index">PointID for the trigger point</param>
        /// <param name="initialPublisher">Publisher point ID for signal publishing</param>
        /// <param name="offset">Pin offset.</param>
        /// <param name="mode">The operational trigger mode</param>
        /// <param name="validationDelay">Delay before validation</param>
        /// <param name="terminationDelay">Delay before termination</param>
        public TriggerPoint(int index, int initialPublisher, int offset, TriggerMode mode, int validationDelay, int terminationDelay) : this(index, initialPublisher, offset)
        {
            // The enum is cast to ushort before widening to int, so a negative value wraps. For
            // example, -1 is stored as 65535.
            ActivationMode = (ushort)mode;
            ValidationDelay = validationDelay;
            TerminationDelay = terminationDelay;
        }
        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // OperationSchedule must not be null here, because string.Join would throw.
            return $"{base.ToString()}, IniTriggerPublisher: {IniTriggerPublisher}, ActivationMode: {ActivationMode}, ValidationDelay: {ValidationDelay}, ValidationSignalSubscriber: {ValidationSignalSubscriber}, PreactivationDelay: {PreactivationDelay}, PreactivationSignalSubscriber: {PreactivationSignalSubscriber}, BeforeTerminationDelay: {BeforeTerminationDelay}, TerminationDelay: {TerminationDelay}, TerminationSignalSubscriber: {TerminationSignalSubscriber}, OperationSchedule: [{string.Join(", ", OperationSchedule)}]";
        }
    }
}
