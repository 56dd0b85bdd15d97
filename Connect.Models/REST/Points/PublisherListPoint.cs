using Connect.Models.Enums;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Represents a point that manages a list of publishers for a specific subscriber.
/// This point class handles the publisher list functionality which allows clients
/// to manage groups of publishers that can be assigned to subscribers.
/// </summary>
public sealed class PublisherListPoint : BasePoint
{
    /// <summary>
    /// Number of terms/slots available in the publisher list.
    /// </summary>
    private const int TERM_COUNT = 24;

    /// <summary>
    /// Default flag configuration for publisher list points.
    /// Combines initial tick and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.INITIALTICK_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Gets or sets the array of point IDs that belong to this publisher list.
    /// Each ID represents a publisher or output that will be associated with
    /// the subscriber this list is attached to.
    /// </summary>
    [JsonPropertyName("pointIDs")]
    public ushort[] PointIds { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PublisherListPoint"/> class
    /// with default settings for a publisher list point type.
    /// </summary>
    public PublisherListPoint()
    {
        PointType = PUBLISHERLIST;
        Description = "Publisher List Point";
        PointFlag = (ushort)FLAGS;
        // Sized for 2 * TERM_COUNT = 48 ids, twice the number the indexed constructor fills.
        PointIds = new ushort[2 * TERM_COUNT]; ;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PublisherListPoint"/> class
    /// with a specific index and list of point IDs.
    /// </summary>
    /// <param name="index">The unique index for this publisher list point.</param>
    /// <param name="pointIds">The list of point IDs to include in this publisher list.</param>
    public PublisherListPoint(int index, List<int> pointIds) : this()
    {
        // PointId and Index always carry the same value for points built this way.
        PointId = Index = index;
        // Copies at most TERM_COUNT = 24 ids. With 30 inputs, the first 24 are kept and slots
        // 24–47 stay 0. The ushort cast keeps only the low 16 bits, so 70000 becomes 4464 in an
        // unchecked context.
        for (int i = 0; i < TERM_COUNT && i < pointIds.Count; i++)
            PointIds[i] = (ushort)pointIds[i];
    }

    /// <summary>
    /// Returns a string representation of the publisher list point.
    /// Includes all base point properties plus the list of point IDs.
    /// </summary>
    /// <returns>A formatted string containing the publisher list point details.</returns>
    public override string ToString()
        => base.ToString() +
            $", PointIds: [{string.Join(", ", PointIds)}]";
}
