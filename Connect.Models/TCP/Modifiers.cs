/*
 * Modifier string constants: four dot-prefixed names and two four-character record index values.
 */
namespace Connect.Models.TCP;

public sealed class Modifiers
{
    public const string DeviceID = ".DEVID";
    public const string IPAddress = ".IPADDR";
    public const string MACAddress = ".MACADDR";
    public const string NewestEventRecordIndex = "FFFF";
    public const string OldestEventRecordIndex = "FFFE";
    public const string Serial = ".SERIAL";
}
