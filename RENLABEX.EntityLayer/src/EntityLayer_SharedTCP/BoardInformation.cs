/*
 * Holds a board's type plus board and firmware revision bytes; ToString shows only the firmware
 * revision, so major 2 and minor 5 give "2.5".
 */
namespace RENLABEX.EntityLayer.TCP
{
    public class BoardInformation
    {
        public BoardType BoardType { get; set; }

        public byte BoardRevisionMajor { get; set; }

        public byte BoardRevisionMinor { get; set; }

        public byte FirmwareRevisionMajor { get; set; }

        public byte FirmwareRevisionMinor { get; set; }

        public override string ToString()
        {
            return $"{FirmwareRevisionMajor}.{FirmwareRevisionMinor}";
        }
    }
}
