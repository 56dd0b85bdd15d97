using Connect.Models.Enums;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Represents a trigger point that manages automated activation and termination sequences.
/// Provides sophisticated control over trigger operations with configurable delays, modes, and signal handling.
/// </summary>
public sealed class TriggerPoint : BasePoint
{
    /// <summary>
    /// Default flag configuration for trigger points.
    /// Combines force point, initial schedule, poll event, force event, and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.POINTFORCE_MASK |
        PointFlagMasks.INITIALSCHED_MASK |
        PointFlagMasks.POLLEVENT_MASK |
        PointFlagMasks.FORCEEVENT_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Gets or sets the initial trigger publisher ID.
    /// Specifies which publisher to use for the initial trigger activation.
    /// </summary>
    [JsonPropertyName("iniTriggerPublisher")]
    public int IniTriggerPublisher { get; set; }

    /// <summary>
    /// Gets or sets the ID of the operation sequence for this trigger.
    /// Determines when and how the trigger should be activated.
    /// </summary>
    [JsonPropertyName("activationMode")]
    public int ActivationMode { get; set; }

    /// <summary>
    /// Gets or sets the delay time in seconds for validation of the trigger.
    /// Specifies how long to wait before validating the trigger condition.
    /// </summary>
    [JsonPropertyName("validationDelay")]
    public int ValidationDelay { get; set; }

    /// <summary>
    /// Gets or sets the subscriber ID that publishes validation signals.
    /// Used to receive confirmation signals during the validation phase.
    /// </summary>
    [JsonPropertyName("validationSignalSubscriber")]
    public int ValidationSignalSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the preactivation delay time in seconds.
    /// Specifies how long to wait during the preactivation phase.
    /// </summary>
    [JsonPropertyName("preactivationDelay")]
    public int PreactivationDelay { get; set; }

    /// <summary>
    /// Gets or sets the subscriber ID that publishes preactivation signals.
    /// Used to receive notifications during the preactivation phase.
    /// </summary>
    [JsonPropertyName("preactivationSignalSubscriber")]
    public int PreactivationSignalSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the delay time in seconds before termination begins.
    /// Specifies how long to wait before starting the termination process.
    /// </summary>
    [JsonPropertyName("beforeTerminationDelay")]
    public int BeforeTerminationDelay { get; set; }

    /// <summary>
    /// Gets or sets the delay time in seconds for termination.
    /// Specifies how long the termination process should take.
    /// </summary>
    [JsonPropertyName("terminationDelay")]
    public int TerminationDelay { get; set; }

    /// <summary>
    /// Gets or sets the subscriber ID that publishes termination signals.
    /// Used to receive notifications when termination occurs.
    /// </summary>
    [JsonPropertyName("terminationSignalSubscriber")]
    public int TerminationSignalSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the operation schedule configuration.
    /// Contains 4 integer values that define the operational timing and modes for the trigger.
    /// </summary>
    [JsonPropertyName("operationSchedule")]
    public List<int> OperationSchedule { get; set; }

    /// <summary>
    /// Initializes a new instance of the TriggerPoint class with default values.
    /// Sets default point type, description, scheduling, and operational parameters.
    /// </summary>
    public TriggerPoint()
    {
        // The chained constructors always run this one first, so every TriggerPoint starts from
        // these defaults. Later constructors overwrite only what they pass, and JSON values are
        // likewise assigned afterwards.
        PointType = TRIGGER;
        Description = "Trigger Point";
        // Default operation schedule is always on, which is represented by the following values:
        int size = 4;
        // Capacity alone leaves Count at 0. SetCount must come before AsSpan, because the span
        // covers only Count elements; otherwise it would be empty and span[0] would throw.
        var arr = new List<int>(size);
        System.Runtime.InteropServices.CollectionsMarshal.SetCount(arr, size);
        var span = System.Runtime.InteropServices.CollectionsMarshal.AsSpan(arr);
        // All four slots are written below, giving [1, 0, 0, 0], the same as a list literal with
        // those values.
        span[0] = 1;
        span[1] = 0;
        span[2] = 0;
        span[3] = 0;
        OperationSchedule = arr;
        // Five flags: initial schedule and poll event are added to the force, force event and
        // enabled set that ReaderPoint and TamperPoint use.
        PointFlag = (ushort)FLAGS;
        ActivationMode = 1;
        // This is the only nonzero delay by default: 40 seconds before termination. No constructor
        // parameter changes it.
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
    /// Initializes a new instance of the TriggerPoint class with initial configuration.
    /// Sets up a trigger point with specific publisher and offset while maintaining default operational settings.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    /// <param name="initialPublisher">The initial trigger publisher ID to use.</param>
    /// <param name="offset">The offset/slot number for hardware identification.</param>
    public TriggerPoint(int index, int initialPublisher, int offset) : this()
    {
        // PointId and Index take the same value. The index, publisher and offset overwrite the
        // defaults, while the operation schedule stays [1, 0, 0, 0].
        PointId = Index = index;
        IniTriggerPublisher = initialPublisher;
        PointRefNo = offset;
    }

    /// <summary>
    /// Initializes a new instance of the TriggerPoint class with complete configuration.
    /// Allows full customization of trigger operation modes and timing parameters.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    /// <param name="initialPublisher">The initial trigger publisher ID to use.</param>
    /// <param name="offset">The offset/slot number for hardware identification.</param>
    /// <param name="mode">The trigger operation mode (Managed, Timed, Forced, or Adjusted).</param>
    /// <param name="validationDelay">The delay in seconds for validation phase.</param>
    /// <param name="terminationDelay">The delay in seconds for termination phase.</param>
    public TriggerPoint(int index, int initialPublisher, int offset,
        TriggerMode mode, int validationDelay, int terminationDelay) 
        : this(index, initialPublisher, offset)
    {
        // This runs after the three-argument constructor, so the order is defaults, then index,
        // publisher and offset, then these values. The ushort cast keeps the enum's low 16 bits
        // before widening to int, and the result replaces the default mode of 1.
        ActivationMode = (ushort)mode;
        ValidationDelay = validationDelay;
        TerminationDelay = terminationDelay;
    }

    /// <summary>
    /// Returns a string representation of the trigger point with all configuration details.
    /// Includes trigger timing, publishers, operational mode, and schedule information.
    /// </summary>
    /// <returns>A formatted string containing the trigger point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"IniTriggerPublisher: {IniTriggerPublisher}, " +
        $"ActivationMode: {ActivationMode}, " +
        $"ValidationDelay: {ValidationDelay}, " +
        $"ValidationSignalSubscriber: {ValidationSignalSubscriber}, " +
        $"PreactivationDelay: {PreactivationDelay}, " +
        $"PreactivationSignalSubscriber: {PreactivationSignalSubscriber}, " +
        $"BeforeTerminationDelay: {BeforeTerminationDelay}, " +
        $"TerminationDelay: {TerminationDelay}, " +
        $"TerminationSignalSubscriber: {TerminationSignalSubscriber}, " +
        $"OperationSchedule: [{string.Join(", ", OperationSchedule)}]";
}
