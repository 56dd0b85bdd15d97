using Connect.Models.Enums;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Represents a subscriber list point that manages communication destinations
/// for receiving events and signals from various hardware points and system components.
/// </summary>
public sealed class SubscriberListPoint : BasePoint
{
    /// <summary>
    /// Default flag configuration for subscriber list points.
    /// Combines force event and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.FORCEEVENT_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Gets or sets the array of point IDs that should receive events from this subscriber list.
    /// Maximum of 48 point IDs can be configured for event delivery.
    /// </summary>
    [JsonPropertyName("pointIDs")]
    public int[] PointIds { get; set; }

    /// <summary>
    /// Initializes a new instance of the SubscriberListPoint class with default configuration.
    /// Sets up an empty subscriber list configured for event forwarding.
    /// </summary>
    public SubscriberListPoint()
    {
        PointType = SUBSCRIBERLIST;
        Description = "Subscriber List Point";
        // The list has a fixed 48 slots, and any slot not filled stays 0.
        PointIds = new int[48];
        // Only FORCEEVENT and POINTENABLED are set. There is no poll or initial-tick bit.
        PointFlag = (int)FLAGS;
    }

    /// <summary>
    /// Initializes a new instance of the SubscriberListPoint class with specified point IDs.
    /// Configures the subscriber list to receive events from the specified point IDs.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    /// <param name="pointIds">Array of point IDs that should receive events from this subscriber list.</param>
    public SubscriberListPoint(int index, int[] pointIds) : this()
    {
        // At most 48 input ids are copied and any extras are dropped. A shorter array leaves the
        // trailing slots at 0, and a null array throws.
        PointId = Index = index;
        // copy the provided point IDs to the PointIds array
        for (var i = 0; i < Math.Min(PointIds.Length, pointIds.Length); i++)
            PointIds[i] = pointIds[i];
    }

    /// <summary>
    /// Returns a string representation of the subscriber list point.
    /// Includes all configured point IDs that should receive events.
    /// </summary>
    /// <returns>A formatted string containing the subscriber list point details.</returns>
    public override string ToString() =>
        base.ToString() +
        $", PointIds: [{string.Join(", ", PointIds)}]";
}
