/*
 * Models a max-term point as a fixed ushort array of term ids, serialized under "pointIds". The
 * list constructor copies up to 24 ids into the 48-slot array and sets bit 15 on each term flagged
 * for inversion.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class MaxTermPoint : BasePoint
{
    const int TERM_COUNT = 24;
    const ushort TERM_MASK = 0x7FFF; 
    const ushort INVERT_FLAG = 0x8000;

    const PointFlagMasks FLAGS =
        POLLEVENT_MASK |
        FORCEEVENT_MASK |
        NOTIFY_MASK |
        POINTENABLED_MASK;
    
    [JsonPropertyName("pointIds")]
    public ushort[] PointIds { get; set; }

    public MaxTermPoint() : base()
    {
        PointType = "MAXTERM";
        Description = "Max Term Point";
        
        PointFlag = (int)FLAGS;
        // Every instance starts with 48 zero slots, but the constructor below writes only the
        // first TERM_COUNT of them.
        PointIds = new ushort[48];
    }
    
    public MaxTermPoint(int index, List<int> pointIds, List<bool> invert) : this()
    {
        PointId = Index = index;
        
        // Extra ids beyond 24 are ignored; if pointIds or invert is null, reading Count throws a
        // NullReferenceException.
        for (var i = 0; i < TERM_COUNT && i < pointIds.Count; i++)
        {
            // The cast keeps only the low 16 bits, so an id of 0x8000 or more already has the
            // invert bit set before any OR.
            PointIds[i] = (ushort)pointIds[i];

            // A shorter invert list leaves the remaining terms non-inverted; with ids [5, 9] and
            // invert [true], the array starts 32773 (0x8005), 9.
            if (i < invert.Count && invert[i])
            {
                PointIds[i] |= INVERT_FLAG;
            }
        }
    }

    public override string ToString()
        => base.ToString() + $", PointIds: [{string.Join(", ", PointIds)}]";
}
