/*
 * Privilege payload linking schedule IDs and a description. The 64-bit floor mask is kept out of
 * JSON and is sent as FloorMask: eight bytes, lowest byte first.
 */
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST;

public class PrivilegeContract
{
    public PrivilegeContract()
    {
        ScheduleIds = [];
        Description = string.Empty;
    }

    public List<int> ScheduleIds { get; set; }

    [JsonIgnore] public ulong FloorPrivilegeMask { get; set; }

    public List<byte> FloorMask
    {
        get
        {
            var floorMask = new List<byte>
                {0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000, 0x0000};

            for (var i = 0; i < 8; i++)
            {
                // For a mask of 0x0201 the bytes are 0x01, 0x02, then six zeros.
                var b = (byte)((FloorPrivilegeMask >> (i * 8)) & 0xff);
                floorMask[i] = b;
            }

            return floorMask;
        }
    }
    public string Description { get; set; }
}
