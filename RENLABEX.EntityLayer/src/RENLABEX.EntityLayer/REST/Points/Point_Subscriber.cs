using System.Text.Json.Serialization;
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Subscriber List Point within the RENLABEX access control system.
    /// This point aggregates multiple other points and reports their states
    /// as a combined status, enabling efficient monitoring of related events.
    /// Subscribers are how events are surfaced to remote systems for monitoring. 
    /// The unit maintains a list of active subscribers and forwards relevant events to them in real-time. 
    /// Subscribers can be physical connections (Ethernet, RS485) or logical services dependent upon the service being subscribed to.
    /// </summary>
    public class SubscriberListPoint : BasePoint
    {
        /// <summary>
        /// Point flags defining subscriber list behavior for event aggregation.
        /// Combines FORCEEVENT_MASK (0x1000) and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets an array of point IDs that this subscriber list monitors.
        /// Each element represents a point ID whose status changes should be aggregated and reported.
        /// </summary>
        /// <value>An integer array containing point IDs to be monitored. Maximum size is 48, typically containing 24 valid point IDs.</value>
        /// <remarks>
        /// This array is central to the subscriber list functionality, allowing the system
        /// to efficiently monitor and report status changes from multiple related points.
        /// </remarks>
        [JsonPropertyName("pointIDs")]
        public int[] PointIds
        {
            get; set;
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SubscriberListPoint class with default values.
        /// Sets up the subscriber point as a point type with event reporting capabilities
        /// and enables the point for system operation.
        /// </summary>
        public SubscriberListPoint() : base()
        {
            PointType = PointFactory.SUBSCRIBERLIST;
            Description = "Subscriber List Point";
            // Holds 48 int IDs. The PublisherListPoint uses 48 ushort slots but its constructor
            // fills only 24.
            PointIds = new int[48]; // Maximum value for point IDs
            // With the listed mask values, FLAGS is 0x1000 | 0x8000 = 0x9000.
            PointFlag = (ushort)FLAGS;
        }

        /// <summary>
        /// Initializes a new instance of the SubscriberListPoint class with specified parameters.
        /// This constructor creates a subscriber point with a defined index and
        /// prepopulates the point IDs array with the provided values.
        /// </summary>
        /// <param name="index">The index/identifier for this subscriber point.</param>
        /// <param name="pointIds">Array of point IDs to be monitored by this subscriber point.</param>
        /// <remarks>
        /// This constructor is used when creating subscriber points that need to
        /// monitor specific sets of points, such as aggregating all doors in a zone
        /// or all sensors within a particular area.
        /// </remarks>
        public SubscriberListPoint(int index, int[] pointIds) : this()
        {
            // pointIds must not be null, because its Length is read in the loop.
            PointId = Index = index;

            // Set point IDs
            for (int i = 0; i < Math.Min(PointIds.Length, pointIds.Length); i++)
            {
                // Copies up to 48 entries with no truncation. For example, 30 IDs fill slots 0 to
                // 29 and slots 30 to 47 stay 0, while 60 IDs keep only the first 48.
                PointIds[i] = pointIds[i];
            }
        }
        #endregion

        /// <summary>
        /// Returns a string representation of this subscriber object,
        /// including all inherited properties plus subscriber-specific
        /// properties formatted as comma-separated values.
        /// </summary>
        /// <returns>String representation of this subscriber object</returns>
        /// <remarks>
        /// This format is useful for debugging, logging, and diagnostic purposes,
        /// as it shows all configurable aspects of the subscriber
        /// in a readable format.
        /// </remarks>
        public override string ToString()
        {
            // Prints all slots, including unused zeros, so a default instance lists 48 values.
            return base.ToString() +
                   ", PointIds: [" + string.Join(", ", PointIds) + "]";
        }
    }
}
