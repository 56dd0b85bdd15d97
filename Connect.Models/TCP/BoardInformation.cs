/*
 * Holds a board's type and its board and firmware revision numbers, one byte each; it starts as
 * Unknown with every revision at zero.
 */
namespace Connect.Models.TCP
{
    public sealed class BoardInformation
    {
        public BoardType BoardType { get; set; }
        public byte BoardRevisionMajor { get; set; }
        public byte BoardRevisionMinor { get; set; }
        public byte FirmwareRevisionMajor { get; set; }
        public byte FirmwareRevisionMinor { get; set; }

        public BoardInformation()
        {
            BoardType = BoardType.Unknown;
            BoardRevisionMajor = 0;
            BoardRevisionMinor = 0;
            FirmwareRevisionMajor = 0;
            FirmwareRevisionMinor = 0;
        }

        public override string ToString()
        {
            // Shows only the firmware revision, so major 2 and minor 15 give "2.15"; the board
            // revision is left out.
            return $"{FirmwareRevisionMajor}.{FirmwareRevisionMinor}";
        }
    }
}
