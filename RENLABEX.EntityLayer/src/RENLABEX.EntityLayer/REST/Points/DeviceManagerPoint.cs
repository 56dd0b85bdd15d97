using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a device manager point in the system.
    /// </summary>
    public class DeviceManagerPoint : BasePoint
    {
        /// <summary>
        /// Same masks as PointFlag below: initial tick plus enabled, the set shared with
        /// APBManagerPoint, DriverPoint and EventManagerPoint. Keep both in step.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Initializes a new instance of the DeviceManagerPoint class.
        /// </summary>
        public DeviceManagerPoint()
        {
            PointType = "DEVICEMANAGER";
            Description = "Device Manager Point";
            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            PointTick = 550;
        }

        /// <summary>
        /// Initializes a new instance of the DeviceManagerPoint class with a specific index.
        /// </summary>
        /// <param name="index">The point index.</param>
        public DeviceManagerPoint(int index) : this()
        {
            // this() has already set type, flags and tick 550; PointId and Index share the index.
            PointId = Index = index;
        }
    }
}
