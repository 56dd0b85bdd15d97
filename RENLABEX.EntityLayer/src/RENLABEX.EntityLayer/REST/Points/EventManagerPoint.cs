using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an event manager point in the system.
    /// </summary>
    public class EventManagerPoint : BasePoint
    {
        /// <summary>
        /// Same initial-tick and enabled pair the constructor writes into PointFlag; keep both in
        /// step.
        /// </summary>
        private const PointFlagMasks FLAG = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Initializes a new instance of the EventManagerPoint class.
        /// </summary>
        public EventManagerPoint()
        {
            PointType = "EVENT";
            Description = "Event Driver Point";
            PointTick = 16;
            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.POINTENABLED_MASK);
        }

        /// <summary>
        /// Initializes a new instance of the EventManagerPoint class with a specific index.
        /// </summary>
        /// <param name="index">The point index.</param>
        public EventManagerPoint(int index) : this()
        {
            // this() has already set type, tick 16 and flags; PointId and Index share the index.
            PointId = Index = index;
        }
    }
}
