using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an anti-passback manager point in the system.
    /// </summary>
    public class APBManagerPoint : BasePoint
    {
        /// <summary>
        /// Same mask set as the constructor's PointFlag; keep both in step. Only initial tick and
        /// enabled, without the force bits of APBCommunicationPoint.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Initializes a new instance of the APBManagerPoint class.
        /// </summary>
        public APBManagerPoint()
        {
            PointType = "APBMANAGER";
            Description = "Anti-Passback Manager Point";
            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            PointTick = 2;
        }

        /// <summary>
        /// Initializes a new instance of the APBManagerPoint class with a specific index.
        /// </summary>
        /// <param name="index">The point index.</param>
        public APBManagerPoint(int index) : this()
        {
            // this() has already set type, flags and tick; PointId and Index share the index.
            PointId = Index = index;
        }
    }
}
