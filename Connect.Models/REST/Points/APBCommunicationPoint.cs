/*
 * Models an anti-passback communication point: the constructor replaces the base type string,
 * description, flag bits and tick, and the index overload keeps those defaults and then sets
 * PointId and Index to the same value.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class APBCommunicationPoint : BasePoint
{
    /// <summary>
    /// The masks are OR-ed together at compile time, and the result is stored in PointFlag as a
    /// plain int.
    /// </summary>
    const PointFlagMasks FLAGS =
        POINTFORCE_MASK |
        INITIALTICK_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    public APBCommunicationPoint() : base()
    {
        PointType = "APBCOMMUNICATION";
        Description = "Anti-Passback Communication Point";
        
        PointFlag = (int)FLAGS;
        PointTick = 2;
    }

    public APBCommunicationPoint(int index) : this()
    {
        PointId = Index = index;
    }
}
