using Connect.Models.Enums;
using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Driver/Controller class for the System Manager.
/// </summary>
public sealed class SystemManagerPoint : BasePoint
{
    /// <summary>
    /// Default flag configuration for system manager points.
    /// Combines initial tick and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.INITIALTICK_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Initializes a new instance of the SystemManagerPoint class with default values.
    /// Sets default point type, description, and monitoring configuration.
    /// </summary>
    public SystemManagerPoint()
    {
        // PointType comes from the PointFactory constant, so type checks against SYSMANAGER match.
        PointType = SYSMANAGER;
        Description = "System Driver Point";
        // The tick value is set only here and differs from the schedule manager point's
        // 0x00000020.
        PointTick = 0x00000001;
        PointFlag = (int)FLAGS;
    }

    /// <summary>
    /// Initializes a new instance of the SystemManagerPoint class with a custom index.
    /// Sets default point type, description, and monitoring configuration.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    public SystemManagerPoint(int index) : this()
    {
        // PointId and Index are kept equal; everything else keeps the defaults from this().
        PointId = Index = index;
    }
}
