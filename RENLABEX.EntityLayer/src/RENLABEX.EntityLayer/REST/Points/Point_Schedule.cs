using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Schedule Manager Point within the RENLABEX access control system.
    /// This point manages time-based scheduling for various system operations
    /// and controls when certain activities should be enabled or disabled.
    /// </summary>
    public class ScheduleManagerPoint : BasePoint
    {
        /// <summary>
        /// Point flags defining schedule manager behavior and characteristics.
        /// Combines INITIALTICK_MASK (0x0100) and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ScheduleManagerPoint class with default values.
        /// </summary>
        public ScheduleManagerPoint() : base()
        {
            // Set the default point type
            PointType = PointFactory.SCHEDULE; // Specify the point type ID for schedule managers
            Description = "Schedule Driver Point"; // Descriptive name for this schedule point
            // PointTick is fixed at 32 here. The SystemManagerPoint uses 1.
            PointTick = 32; // Tick value set to 32 for scheduling operations
            // With the listed mask values, FLAGS is 0x0100 | 0x8000 = 0x8100.
            PointFlag = (ushort)FLAGS; // Point flag of 0x8100 for operational status
        }

        /// <summary>
        /// Initializes a new instance of the ScheduleManagerPoint class with a specified index.
        /// </summary>
        /// <param name="index">The index/identifier for this schedule point</param>
        public ScheduleManagerPoint(int index) : this()
        {
            // PointId and Index always start equal here.
            PointId = Index = index;
        }
        #endregion
    }
}
