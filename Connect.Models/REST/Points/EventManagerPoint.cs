/*
 * Models an event manager point; the constructor sets the type "EVENT", tick 16 and two flag
 * masks, and the index overload also fills in PointId and Index.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class EventManagerPoint : BasePoint
{
    const PointFlagMasks FLAG =
        INITIALTICK_MASK |
        POINTENABLED_MASK;

    public EventManagerPoint() : base()
    {
        PointType = "EVENT";
        Description = "Event Driver Point";

        PointTick = 16;
        PointFlag = (int)FLAG;
    }

    public EventManagerPoint(int index) : this()
    {
        PointId = Index = index;
    }
}
