using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// SWH information regarding an event object.
/// </summary>
public sealed class EventInformation : DataParser
{
    #region Public Properties
    /// <summary>
    /// The command line for the request for a command.
    /// </summary>
    public override string RequestCommand => "EVR";

    /// <summary>
    /// The command line for the response to a request for a command.
    /// </summary>
    public override string ResponseCommand => "EVT";

    /// <summary>
    /// Whether the information originated from a buffered source.
    /// </summary>
    public bool Buffered { get; set; }

    public byte AntiPassbackZoneID { get; set; }
    public uint CardCode { get; set; }
    public uint SiteCode { get; set; }
    public ushort TriggerPointID { get; set; }
    public CmdPointStatus OldStatus { get; set; }
    public CmdPointStatus NewStatus { get; set; }

    /// <summary>
    /// Event type mask
    /// </summary>
    public EventType EventType { get; set; }

    /// <summary>
    /// Point ID for the event
    /// </summary>
    public ushort PointId { get; set; }

    public ushort RecordIndex { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }

    /// <summary>
    /// Timestamp of the event
    /// </summary>
    public ulong Timestamp { get; set; }
    #endregion

    #region Constructor
    /// <summary>
    /// Default blank constructor.
    /// </summary>
    public EventInformation()
    {
        PointId = 0;
        Timestamp = 0;
        RecordIndex = 0;
        EventType = EventType.NOT_SET;
        Buffered = false;
        OldStatus = new CmdPointStatus();
        NewStatus = new CmdPointStatus();
        TriggerPointID = 0;
        SiteCode = 0;
        CardCode = 0;
        AntiPassbackZoneID = 0;

        FirstName = string.Empty;
        LastName = string.Empty;
    }

    /// <summary>
    /// Constructor to immediately parse the string data
    /// </summary>
    public EventInformation(string rawData) : this() => _ = Parse(rawData);
    #endregion

    public override int Parse(string rawData)
    {
        // Null or empty input returns -1 and leaves every field at its constructor default.
        if (string.IsNullOrEmpty(rawData))
            return -1;

        int offset = 0;

        // Parse required items for all events
        PointId = ParseUInt16(rawData, ref offset);
        Timestamp = ParseUInt32(rawData, ref offset);
        RecordIndex = ParseUInt16(rawData, ref offset);

        EventType = (EventType)ParseUInt16(rawData, ref offset);
        // The top bit of the event word marks a buffered event and is removed from EventType. For
        // example, 0x8005 gives Buffered = true and EventType 0x0005.
        Buffered = ((ushort)EventType & 0x8000) > 0;
        EventType = (EventType)((ushort)EventType & 0x7FFF);

        OldStatus = new CmdPointStatus(ParseByte(rawData, ref offset));
        NewStatus = new CmdPointStatus(ParseByte(rawData, ref offset));

        TriggerPointID = ParseUInt16(rawData, ref offset);
        SiteCode = ParseUInt32(rawData, ref offset);
        CardCode = ParseUInt32(rawData, ref offset);
        AntiPassbackZoneID = ParseByte(rawData, ref offset);

        // The name section is optional. It is read only when the trimmed data runs past 46
        // characters, and it is found by fixed position rather than by offset.
        if (rawData.Trim().Length > 46)
        {
            // Each name is preceded by a two-character hex length, so a name is at most 255
            // characters. The last name comes before the first name.
            int lastNameLength = int.Parse(rawData.AsSpan(47, 2), System.Globalization.NumberStyles.HexNumber);
            if (lastNameLength > 0)
                LastName = rawData.Substring(49, lastNameLength);


            // The first-name length follows directly after the last name. For example, with a
            // last-name length of 0x05, it is read at index 54.
            int firstNameLength = int.Parse(rawData.AsSpan(49 + lastNameLength, 2), System.Globalization.NumberStyles.HexNumber);
            if (firstNameLength > 0)
                FirstName = rawData.Substring(51 + lastNameLength, firstNameLength);
        }


        // The returned offset counts only the fixed fields and never includes the name section.
        return offset;
    } // Parse()

    public override string FormatData()
    {
        var buffer = new StringBuilder();

        // Required information
        _ = buffer.Append(FormatUInt16(PointId));
        _ = buffer.Append(FormatUInt32(Timestamp));
        _ = buffer.Append(FormatUInt16(RecordIndex));
        // The buffered flag is put back into the top bit, so Parse can split it out again.
        _ = buffer.Append(FormatUInt16((ushort)(Buffered ? (ushort)((ushort)EventType | 0x8000) : (ushort)EventType), false));
        _ = buffer.Append(FormatByte(OldStatus.Bits));
        _ = buffer.Append(FormatByte(NewStatus.Bits));
        _ = buffer.Append(FormatUInt16(TriggerPointID));
        _ = buffer.Append(FormatUInt32(SiteCode));
        _ = buffer.Append(FormatUInt32(CardCode));
        _ = buffer.Append(FormatByte(AntiPassbackZoneID));



        return buffer.ToString();
    } // FormatData()
} // class EventInformation
