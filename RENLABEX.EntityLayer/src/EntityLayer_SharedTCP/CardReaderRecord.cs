/*
 * Card reader point record built on PointRecord. The constructor sets reader defaults, the reader
 * flag mask and a record length of 73. Parse lets the base class read the common point fields
 * first, then reads the reader fields from the same running index. The order of the reads below
 * therefore follows the field order of the incoming data.
 */
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.TCP
{
    public class CardReaderRecord : PointRecord
    {
        public CardReaderRecord()
        {
            Direction = CardReaderDirection.In;
            KeypadMode = KeyPadMode.Disabled;
            Mode = CardReaderMode.Reader;
            Flags = IPOINT_FLAG_READER;
            PointType = PointType.Cardreader;
            RecordLength = 73;
        }

        public CardReaderRecord(string rawData) : this()
        {
            Parse(rawData);
        }

        public CardReaderDirection Direction { get; set; }

        public KeyPadMode KeypadMode { get; set; }

        public byte KeypadSchedule { get; set; }

        public ReaderType ReaderType { get; set; }

        public uint BaudRate { get; set; }

        public byte DataLength { get; set; }

        public byte SentinelChar { get; set; }

        public CardReaderMode Mode { get; set; }

        public ushort Subscriber { get; set; }

        public ushort Zone { get; set; }

        public override int Parse(string rawData)
        {
            // base.Parse returns the index just past the common fields; each helper below reads at
            // that index and moves it forward.
            var index = base.Parse(rawData);
            Subscriber = ParseUInt16(rawData, ref index, true);
            // Mode and Direction are read as 16-bit values and cast to enums with no range check,
            // so unknown codes become undefined enum values.
            Mode = (CardReaderMode)ParseUInt16(rawData, ref index, true);
            Zone = ParseUInt16(rawData, ref index, true);
            Direction = (CardReaderDirection)ParseUInt16(rawData, ref index, true);
            KeypadMode = (KeyPadMode)ParseByte(rawData, ref index);
            KeypadSchedule = ParseByte(rawData, ref index);
            BaudRate = ParseUInt32(rawData, ref index, true);
            ReaderType = (ReaderType)ParseByte(rawData, ref index);
            DataLength = ParseByte(rawData, ref index);
            SentinelChar = ParseByte(rawData, ref index);

            return index;
        }

        /// <summary>
        /// Combines the force, force-event and enabled masks; the constructor assigns it as the
        /// default Flags.
        /// </summary>
        private const PointFlagMasks IPOINT_FLAG_READER = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;
    }
}
