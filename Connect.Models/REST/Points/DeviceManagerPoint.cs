/*
 * Models a device manager point with two flag masks and a tick of 550. Its index overload runs
 * these defaults, then sets PointId and Index together.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class DeviceManagerPoint : BasePoint
{
    const PointFlagMasks FLAGS =
        INITIALTICK_MASK |
        POINTENABLED_MASK;

    public DeviceManagerPoint() : base()
    {
        PointType = "DEVICEMANAGER";
        Description = "Device Manager Point";

        PointFlag = (int)FLAGS; // 33024
        PointTick = 550;
    }
    
    public DeviceManagerPoint(int index) : this()
    {
        PointId = Index = index;
    }
}
