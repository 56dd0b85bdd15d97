using System.Text.Json.Serialization;
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Publisher List Point within the RENLABEX access control system.
    /// This point type aggregates multiple point IDs for efficient publishing
    /// and monitoring in the event system. Publisher synchronizes event monitoring
    /// across the system, enabling efficient monitoring of related events.
    /// </summary>
    /// <remarks>
    /// Publisher is a synchronized system component that ensures events are efficiently
    /// monitored across the system. By aggregating multiple point IDs, publishers can
    /// reduce network traffic and improve response times by batching related events.
    /// </remarks>
    public class PublisherListPoint : BasePoint
    {
        /// <summary>
        /// Constant defining the number of terms/entries in the publisher point array.
        /// Represents the maximum number of point IDs that can be aggregated in this publisher.
        /// </summary>
        private const int TERM_COUNT = 24;

        /// <summary>
        /// Point flags defining publisher behavior for event aggregation.
        /// Combines INITIALTICK_MASK (0x0100) and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets an array of point IDs that this publisher monitors.
        /// Each element represents a point ID whose status changes should be aggregated and published.
        /// </summary>
        /// <value>A ushort array containing point IDs to be monitored. Maximum size is 48 but typically contains 24 valid point IDs.</value>
        /// <remarks>
        /// This array serves as the core of publisher functionality, allowing the system
        /// to efficiently batch status changes and notifications from multiple points.
        /// </remarks>
        [JsonPropertyName("pointIDs")]
        public ushort[] PointIds
        {
            get; set;
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PublisherListPoint class with default values.
        /// Sets up the publisher as a point type with event monitoring capabilities
        /// and enables the point for system operation.
        /// </summary>
        public PublisherListPoint() : base()
        {
            PointType = RENLABEX.EntityLayer.REST.Points.PointFactory.PUBLISHERLIST;
            Description = "Publisher List Point";
            PointFlag = (ushort)FLAGS;
            // The array has 48 slots, but the list constructor fills at most TERM_COUNT (24). The
            // rest stay 0. Deserialization replaces the array with one of the JSON length.
            PointIds = new ushort[48]; // Maximum size for point IDs
        }

        /// <summary>
        /// Initializes a new instance of the PublisherListPoint class with specified parameters.
        /// This constructor creates a publisher point with a defined index and
        /// prepopulates the point IDs array with the provided values.
        /// </summary>
        /// <param name="index">The index/identifier for this publisher point.</param>
        /// <param name="pointIds">List of point IDs to be included in this publisher.</param>
        /// <remarks>
        /// This constructor is used when creating publisher points that need to
        /// monitor specific sets of points, such as aggregating all doors in a zone
        /// or all sensors within a particular area.
        /// </remarks>
        public PublisherListPoint(int index, List<int> pointIds) : this()
        {
            // PointId and Index always start equal here.
            PointId = Index = index;

            // Set point IDs
            for (int i = 0; i < TERM_COUNT && i < pointIds.Count; i++)
            {
                // The unchecked cast wraps values outside 0 to 65535. For example, 70000 becomes
                // 4464. List entries past 24 are ignored.
                PointIds[i] = (ushort)pointIds[i];
            }
        }
        #endregion

        /// <summary>
        /// Returns a string representation of this publisher object,
        /// including all inherited properties plus publisher-specific
        /// properties formatted as comma-separated values.
        /// </summary>
        /// <returns>String representation of this publisher object</returns>
        /// <remarks>
        /// This format is useful for debugging, logging, and diagnostic purposes,
        /// as it shows all configurable aspects of the publisher
        /// in a readable format.
        /// </remarks>
        public override string ToString()
        {
            // Prints every slot, including trailing zeros, so a default instance lists 48 values.
            return base.ToString() +
                   ", PointIds: [" + string.Join(", ", PointIds) + "]";
        }
    }
}
