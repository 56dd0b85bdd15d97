using Connect.Models.Enums;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points.Pseudo;

/// <summary>
/// Represents an equipment service point that manages equipment operations and activation scheduling.
/// Handles the integration between equipment status monitoring and output control based on time schedules.
/// </summary>
public sealed class EquipmentServicePoint : BasePoint
{
    /// <summary>
    /// Gets or sets the subscriber point ID that publishes the current equipment status.
    /// Identifies which subscriber point contains the equipment's operational status for this equipment point.
    /// </summary>
    [JsonPropertyName("statusSubscriber")]
    public int StatusSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the subscriber point ID that publishes the output state for this equipment point.
    /// Identifies which subscriber point contains the equipment's output control for this equipment point.
    /// </summary>
    [JsonPropertyName("outputSubscriber")]
    public int OutputSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the publisher ID that triggers the equipment operation.
    /// Identifies which publisher point initiates the equipment activation for this equipment point.
    /// </summary>
    [JsonPropertyName("triggerPublisher")]
    public int TriggerPublisher { get; set; }

    /// <summary>
    /// Gets or sets the publisher ID that provides condition/conditioning signal for equipment.
    /// Identifies which publisher point contains conditioning signal that prevents equipment operation until active.
    /// </summary>
    [JsonPropertyName("conditionPublisher")]
    public int ConditionPublisher { get; set; }

    /// <summary>
    /// Gets or sets the publisher ID used for resetting the arming service.
    /// Identifies which publisher point contains the reset signal for this equipment point.
    /// </summary>
    [JsonPropertyName("resetPublisher")]
    public int ResetPublisher { get; set; }

    /// <summary>
    /// Gets or sets the reader/keypad input publisher ID used to receive equipment commands.
    /// Identifies which publisher point is the source of reader or keypad input for this equipment point.
    /// </summary>
    [JsonPropertyName("inputPublisher")]
    public int InputPublisher { get; set; }

    /// <summary>
    /// Gets or sets the subscriber point ID that publishes equipment warning messages.
    /// Identifies which subscriber point contains equipment alarm conditions for this equipment point.
    /// </summary>
    [JsonPropertyName("warningSubscriber")]
    public int WarningSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the operational schedule defining when equipment operations are allowed.
    /// Defines the time windows for equipment operation with four ActionModes:
    /// Signal (0) - Always active when receiving operation signal,
    /// Prescaler (1) - Toggle equipment output with each operation signal,
    /// Timed (2) - Activate for specified seconds when receiving operation signal,
    /// Emergency (255) - Perpetually activate regardless of signal state.
    /// </summary>
    [JsonPropertyName("activationSchedule")]
    public List<int> ActivationSchedule { get; set; }

    /// <summary>
    /// Initializes a new instance of the EquipmentServicePoint class with default configuration.
    /// Sets the point type to EQUIPMENT for equipment control and monitoring.
    /// </summary>
    public EquipmentServicePoint()
    {
        // EQUIPMENT is the PointFactory key that routes JSON to this class. Every property carries
        // an explicit camelCase JsonPropertyName, so the wire names stay fixed whatever naming
        // policy the serializer context applies. Values read from JSON are assigned after this
        // constructor, so these are defaults only for members the JSON leaves out.
        PointType = EQUIPMENT;
        // Starts empty. The entries are plain ints, so the ActionMode codes listed on the property
        // (0, 1, 2, 255) are not enforced. Any integer, and any number of entries, deserializes
        // without error.
        ActivationSchedule = [];
    }

    /// <summary>
    /// Returns a string representation of the equipment service point with all configuration details.
    /// Includes status, control, and monitoring subscriber/publisher points with scheduling.
    /// </summary>
    /// <returns>A formatted string containing the equipment service point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"{nameof(StatusSubscriber)}: {StatusSubscriber}, " +
        $"{nameof(OutputSubscriber)}: {OutputSubscriber}, " +
        $"{nameof(TriggerPublisher)}: {TriggerPublisher}, " +
        $"{nameof(ConditionPublisher)}: {ConditionPublisher}, " +
        $"{nameof(ResetPublisher)}: {ResetPublisher}, " +
        $"{nameof(InputPublisher)}: {InputPublisher}, " +
        $"{nameof(WarningSubscriber)}: {WarningSubscriber}, " +
        $"{nameof(ActivationSchedule)}: [{string.Join(", ", ActivationSchedule)}]";
}
