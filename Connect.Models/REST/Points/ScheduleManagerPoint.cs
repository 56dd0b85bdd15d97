using Connect.Models.Enums;
using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Driver/Controller class for the Schedule Manager.
/// </summary>
public sealed class ScheduleManagerPoint : BasePoint
{
    /// <summary>
    /// Default flag configuration for schedule manager points.
    /// Combines initial tick and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.INITIALTICK_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Initializes a new instance of the ScheduleManagerPoint class with default values.
    /// Sets default point type, description, and monitoring configuration.
    /// </summary>
    public ScheduleManagerPoint()
    {
        PointType = SCHEDULE;
        Description = "Schedule Driver Point";
        // The tick value is set only here and differs from the system manager point's 0x00000001,
        // so the two drivers never share a tick.
        PointTick = 0x00000020;
        PointFlag = (int)FLAGS;
    }

    /// <summary>
    /// Initializes a new instance of the ScheduleManagerPoint class with a custom index.
    /// Sets default point type, description, and monitoring configuration.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    public ScheduleManagerPoint(int index) : this()
    {
        // PointId and Index are kept equal; everything else keeps the defaults from this().
        PointId = Index = index;
    }
}
