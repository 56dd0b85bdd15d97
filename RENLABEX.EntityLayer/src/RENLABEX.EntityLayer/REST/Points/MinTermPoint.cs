using RENLABEX.EntityLayer.Enums;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a minimum term point in the system.
    /// </summary>
    public class MinTermPoint : BasePoint
    {
        private const int TERM_COUNT = 24;
        private const UInt16 TERM_MASK = 0x7FFF;
        /// <summary>
        /// Same invert-bit layout as MaxTermPoint: point 5 inverted is stored as 0x8005 (32773).
        /// </summary>
        private const UInt16 INVERT_FLAG = 0x8000;
        /// <summary>
        /// Same masks as PointFlag below; differs from MaxTermPoint only by POINTFORCE_MASK.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.POLLEVENT_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.NOTIFY_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Gets or sets the point IDs.
        /// </summary>
        [JsonPropertyName("pointIDs")]
        public UInt16[] PointIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the MinTermPoint class.
        /// </summary>
        public MinTermPoint()
        {
            PointType = "MINTERM";
            Description = "Min Term Point";
            PointFlag = (int)(PointFlagMasks.POINTFORCE_MASK |
                                PointFlagMasks.POLLEVENT_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.NOTIFY_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            // 48 entries, all 0 until the list constructor fills up to the first 24. The JSON name
            // is "pointIDs", not MaxTermPoint's "pointIds", and System.Text.Json matches names
            // case-sensitively by default.
            PointIds = new UInt16[TERM_COUNT * 2];
        }
        
        /// <summary>
        /// Initializes a new instance of the MinTermPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="pointIds">The list of point IDs.</param>
        /// <param name="invert">The list of invert flags.</param>
        public MinTermPoint(int index,
                            List<int> pointIds,
                            List<bool> invert) : this()
        {
            PointId = Index = index;
            
            // Stops at 24 or at the end of pointIds. Null lists throw as in MaxTermPoint, and a
            // short invert list leaves later terms uninverted.
            for (var i = 0; i < TERM_COUNT && i < pointIds.Count; i++)
            {
                PointIds[i] = (UInt16)pointIds[i];
                if (i < invert.Count && invert[i])
                {
                    PointIds[i] = (UInt16)(PointIds[i] | INVERT_FLAG);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the MinTermPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="pointStatus">The point status.</param>
        public MinTermPoint(int index, int pointStatus) : this()
        {
            // Sets only the status; every PointIds entry remains 0.
            PointId = Index = index;
            PointStatus = pointStatus;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return base.ToString() + $", PointIds: [{string.Join(", ", PointIds)}]";
        }
    }
}
