using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an anti-passback communication point in the system.
    /// </summary>
    public class APBCommunicationPoint : BasePoint
    {
        /// <summary>
        /// Same mask set as the constructor writes into PointFlag; keep the two in step. Unlike
        /// APBManagerPoint, this also carries POINTFORCE_MASK and FORCEEVENT_MASK.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Initializes a new instance of the APBCommunicationPoint class.
        /// </summary>
        public APBCommunicationPoint()
        {
            PointType = "APBCOMMUNICATION";
            Description = "Anti-Passback Communication Point";
            PointFlag = (int)(PointFlagMasks.POINTFORCE_MASK |
                                PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            PointTick = 2;
        }

        /// <summary>
        /// Initializes a new instance of the APBCommunicationPoint class with a specific index.
        /// </summary>
        /// <param name="index">The point index.</param>
        public APBCommunicationPoint(int index) : this()
        {
            // this() runs first, so type, flags and tick are already set; PointId and Index always
            // receive the same value here.
            PointId = Index = index;
        }
    }
}
