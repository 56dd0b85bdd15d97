using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a System Manager Point within the RENLABEX access control system.
    /// This point manages overall system operation and serves as the main control
    /// point for the entire access control infrastructure.
    /// </summary>
    public class SystemManagerPoint : BasePoint
    {
        /// <summary>
        /// Point flags defining system manager behavior and characteristics.
        /// Combines INITIALTICK_MASK (0x0100) and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SystemManagerPoint class with default values.
        /// </summary>
        public SystemManagerPoint() : base()
        {
            // Set the default point type
            PointType = PointFactory.SYSMANAGER;
            Description = "System Driver Point";
            // PointTick is 1 here. The ScheduleManagerPoint uses 32.
            PointTick = 1; // Point Tick set to 1 for system operation sequence
            // With the listed mask values, FLAGS is 0x0100 | 0x8000 = 0x8100.
            PointFlag = (ushort)FLAGS; // Point flag of 0x8100 for operational status
        }

        /// <summary>
        /// Initializes a new instance of the SystemManagerPoint class with a specified index.
        /// </summary>
        /// <param name="index">The index/identifier for this system point</param>
        public SystemManagerPoint(int index) : this()
        {
            // PointId and Index always start equal here.
            PointId = Index = index;
        }
        #endregion
    }
}
