using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points.Pseudo;

/// <summary>
/// Represents an elevator point that manages elevator control and floor access scheduling.
/// Controls elevator operations based on time schedules and floor enable masks.
/// </summary>
public sealed class ElevatorPoint : BasePoint
{
    /// <summary>
    /// Gets or sets the time in seconds that a floor button should remain active.
    /// Specifies how long a floor selection remains enabled before automatically timing out.
    /// </summary>
    [JsonPropertyName("floorActivationTime")]
    public ushort FloorActivationTime { get; set; }

    /// <summary>
    /// Gets or sets the daily schedule bits defining time windows when the elevator is enabled.
    /// Array contains ushort values representing 30-minute periods for 24 hours.
    /// </summary>
    [JsonPropertyName("activationSchedule")]
    public List<ushort> ActivationSchedule { get; set; } = [];

    /// <summary>
    /// Gets or sets the schedule for floor activation during the next 7 days.
    /// Array contains unsigned char values where bit positions indicate day-based floor access.
    /// </summary>
    [JsonPropertyName("floorActivationSchedule")]
    public List<byte> FloorActivationSchedule { get; set; } = [];

    /// <summary>
    /// Gets or sets the floor enable masks that determine which floors are manually enabled.
    /// Bit mask where enabled bits activate the corresponding floor for elevator operation.
    /// </summary>
    [JsonPropertyName("floorEnableMask")]
    public List<byte> FloorEnableMask { get; set; } = [];

    /// <summary>
    /// Initializes a new instance of the ElevatorPoint class with default configuration.
    /// Sets the point type to ELEVATOR for elevator control operations.
    /// </summary>
    public ElevatorPoint()
    {
        // Only the type is set here. The three lists start empty from their initializers and
        // FloorActivationTime stays 0. The properties are ushort and byte, so a JSON value outside
        // 0–65535 or 0–255 fails deserialization, and PointFactory then returns its NullPoint.
        // List<byte> is read and written as an array of numbers, not base64.
        PointType = ELEVATOR;
    }

    /// <summary>
    /// Returns a string representation of the elevator point with all configuration details.
    /// Includes activation schedule, floor schedules, floor masks, and activation timeouts.
    /// </summary>
    /// <returns>A formatted string containing the elevator point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"ActivationSchedule: [{string.Join(", ", ActivationSchedule)}], " +
        $"FloorActivationSchedule: [{string.Join(", ", FloorActivationSchedule)}], " +
        $"FloorEnableMask: [{string.Join(", ", FloorEnableMask)}], " +
        $"FloorActivationTime: {FloorActivationTime}";
}
