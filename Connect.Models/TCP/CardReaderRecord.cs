/*
 * Card reader configuration record: a PointRecord of type Cardreader that adds reader settings
 * after the common point fields. The parameterless constructor presets an inbound Wiegand reader
 * with the force, force-event and enabled flags. The string constructor then parses over those
 * defaults. Parse lets the base class read the shared fields and carries on from the position it
 * returns.
 */
using Connect.Library;
using Connect.Library.Attributes;
using Connect.Models.Enums;

namespace Connect.Models.TCP;

public sealed class CardReaderRecord : PointRecord
{
    /// <summary>
    /// Default flag set for a reader, formed by combining the three masks with bitwise OR.
    /// </summary>
    private const PointFlagMasks IPOINT_FLAG_READER =
        PointFlagMasks.POINTFORCE_MASK |
        PointFlagMasks.FORCEEVENT_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    // Properties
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

    /// <summary> Default constructor to set each element of the values to 0. </summary>
    public CardReaderRecord()
    {
        Direction = CardReaderDirection.In;
        KeypadMode = KeyPadMode.Disabled;
        KeypadSchedule = 0;
        ReaderType = ReaderType.Wiegand;
        BaudRate = 0;
        DataLength = 0;
        SentinelChar = 0;
        Mode = CardReaderMode.Reader;
        Subscriber = 0;
        Zone = 0;
        Flags = IPOINT_FLAG_READER;
        PointType = PointType.Cardreader;
        RecordLength = 73;
    }
    
    /// <summary> Constructor that calls Parse() with the given raw data as input. </summary>
    public CardReaderRecord(string rawData) : this()
    {
        Parse(rawData);
    }

    public override int Parse(string rawData)
    {
        // fp starts just past the base fields, and each DataParser call moves it on by the width
        // of the value it reads.
        int fp = base.Parse(rawData);
        // The reads follow the record layout, not the order in which the properties are declared:
        // four 16-bit values, then two bytes, then a 32-bit baud rate, then three bytes.
        Subscriber = DataParser.ParseUInt16(rawData, ref fp);
        // The enum casts do not check their values, so an undefined number is kept as a raw enum
        // value.
        Mode = (CardReaderMode)DataParser.ParseUInt16(rawData, ref fp);
        Zone = DataParser.ParseUInt16(rawData, ref fp);
        Direction = (CardReaderDirection)(DataParser.ParseUInt16(rawData, ref fp));
        KeypadMode = (KeyPadMode)(DataParser.ParseByte(rawData, ref fp));
        KeypadSchedule = DataParser.ParseByte(rawData, ref fp);
        BaudRate = DataParser.ParseUInt32(rawData, ref fp);
        ReaderType = (ReaderType)(DataParser.ParseByte(rawData, ref fp));
        DataLength = DataParser.ParseByte(rawData, ref fp);
        SentinelChar = DataParser.ParseByte(rawData, ref fp);
        // Returns the position just past SentinelChar.
        return fp;
    }
}
