using Connect.Models.Enums;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Represents a local tamper point that monitors for hardware tampering and inactivity.
/// Provides tamper detection functionality through tick handling and inactivity monitoring.
/// </summary>
public sealed class TamperPoint : BasePoint
{
    /// <summary>
    /// Default flag configuration for tamper points.
    /// Combines force point, force event, and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.POINTFORCE_MASK |
        PointFlagMasks.FORCEEVENT_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Gets or sets the subscriber list index that this tamper point publishes tampered/detamper events to.
    /// </summary>
    [JsonPropertyName("inputSubscriberList")]
    public int InputSubscriberList { get; set; }

    /// <summary>
    /// Gets or sets the time delay in seconds for tamper detection response.
    /// Specifies how quickly the system should respond when tampering is detected.
    /// </summary>
    [JsonPropertyName("tamperResponseTime")]
    public int TamperResponseTime { get; set; }

    /// <summary>
    /// Gets or sets the minimum time in seconds to hold the tampered state.
    /// Ensures that tamper events remain active for a minimum duration.
    /// </summary>
    [JsonPropertyName("tamperHoldTime")]
    public int TamperHoldTime { get; set; }

    /// <summary>
    /// Gets or sets the inactivity report delay in seconds.
    /// Specifies how long to wait before reporting that no activity has been detected.
    /// </summary>
    [JsonPropertyName("inactivityReportDelay")]
    public int InactivityReportDelay { get; set; }

    /// <summary>
    /// Gets or sets the inactivity report prescaler value.
    /// Configures the period of checking the tamper activity, results in the final delay being the
    /// inactivity report delay + (2 * inactivity report presceler).
    /// </summary>
    [JsonPropertyName("inactivityReportPrescaler")]
    public int InactivityReportPrescaler { get; set; }

    /// <summary>
    /// Initializes a new instance of the TamperPoint class with default values.
    /// Sets default point type, description, and tamper response configuration.
    /// </summary>
    public TamperPoint()
    {
        PointType = LOCALTAMPER;
        Description = "Internal Tamper Point";
        // Uses the same force point, force event and enabled flag set as ReaderPoint.
        PointFlag = (ushort)FLAGS;
        InactivityReportDelay = 0;
        InputSubscriberList = 0;
        TamperHoldTime = 0;
        // Default tamper response time is set to 2 seconds
        TamperResponseTime = 2;
        // Per the property description, the effective inactivity delay is InactivityReportDelay +
        // 2 × InactivityReportPrescaler. For example, 10 + 2 × 5 = 20 seconds. With both defaults
        // at 0, the result is 0.
        InactivityReportPrescaler = 0;
    }

    /// <summary>
    /// Initializes a new instance of the TamperPoint class with specific index, offset, and driver.
    /// Sets up a tamper point with custom configuration while maintaining default tamper settings.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    /// <param name="offset">The offset/slot number of the tamper point.</param>
    /// <param name="driver">The board slot that acts as a driver.</param>
    public TamperPoint(int index, int offset, int driver) : this()
    {
        // PointId and Index take the same value. The 2-second response time and the other
        // parameterless defaults remain in place.
        PointId = Index = index; ;
        // offset goes to PointRefNo, the tamper point's slot, and driver goes to PointDriver, the
        // board slot acting as driver.
        PointRefNo = offset;
        PointDriver = driver;
    }

    /// <summary>
    /// Returns a string representation of the tamper point with all tamper-specific properties.
    /// Includes subscriber list, response times, hold times, and inactivity report configuration.
    /// </summary>
    /// <returns>A formatted string containing the tamper point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"InputSubscriberList: {InputSubscriberList}, " +
        $"TamperResponseTime: {TamperResponseTime}, " +
        $"TamperHoldTime: {TamperHoldTime}, " +
        $"InactivityReportDelay: {InactivityReportDelay}, " +
        $"InactivityReportPrescaler: {InactivityReportPrescaler}";
}
