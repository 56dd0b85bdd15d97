/*
 * Models an anti-passback manager point: the constructor fixes its type string, description, two
 * flag bits and tick, and the index overload also sets PointId and Index.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;


namespace Connect.Models.REST.Points;

public sealed class APBManagerPoint : BasePoint
{
    const PointFlagMasks FLAGS =
        INITIALTICK_MASK |
        POINTENABLED_MASK;

    public APBManagerPoint() : base()
    {
        PointType = "APBMANAGER";
        Description = "Anti-Passback Manager Point";
        
        PointFlag = (int)FLAGS;
        PointTick = 2;
    }

    public APBManagerPoint(int index) : this()
    {
        PointId = Index = index;
    }
}
