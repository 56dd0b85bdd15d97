/*
 * Maps one controller point-table record to and from a hex string. Parse walks a fixed layout with
 * one shared offset, and FormatData writes the same fields in the same order, so the Data property
 * round-trips a record. Fields after the spare byte are two-byte values stored low byte first, and
 * trailing text is kept in RawData.
 */
using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Record type for the point table on the controller.
/// </summary>
public class PointRecord : DataParser
{
    #region Properties
    /// <summary>
    /// The SEL command.
    /// </summary>
    public override string RequestCommand => "SEL";

    /// <summary>
    /// The DAT response command.
    /// </summary>
    public override string ResponseCommand => "DAT";

    /// <summary>
    /// Gets or sets the record identifier.
    /// </summary>
    public ushort RecordID { get; set; }

    /// <summary>
    /// Gets or sets the Table identifier.
    /// </summary>
    public TableIndex TableID { get; set; }

    /// <summary>
    /// Gets or sets the length of the record.
    /// </summary>
    public ushort RecordLength { get; set; }

    public ushort DeviceID { get; set; }
    public ushort Driver { get; set; }
    public PointFlagMasks Flags { get; set; }
    public ushort Offset { get; set; }
    public ushort PointId { get; set; }
    public PointType PointType { get; set; }
    public RecordStatus RecordStatus { get; set; }
    public CmdPointStatus Status { get; set; }
    public ushort Tick { get; set; }
    /// <summary>
    /// Hex text after the fixed fields, copied unparsed by Parse and appended unchanged by
    /// FormatData.
    /// </summary>
    protected string RawData { get; set; }
    #endregion

    #region Constructors
    /// <summary>
    /// These defaults hold until Parse runs. RecordLength is only carried and never recomputed from
    /// the fields, so FormatData writes whatever was set or parsed.
    /// </summary>
    public PointRecord()
    {
        TableID = TableIndex.Point;
        DeviceID = 300;
        Status = new CmdPointStatus();
        Tick = 0;
        PointType = PointType.Null;
        RecordStatus = RecordStatus.Active;
        RecordLength = 66;
        RawData = string.Empty;
    }

    /// <summary>
    /// Builds an instance from a raw data string
    /// </summary>
    public PointRecord(string rawData) : this() => _ = Parse(rawData);
    #endregion

    /// <summary>
    /// Reads 14 header characters plus eight 4-character fields, so on success offset always ends
    /// at 46; input shorter than that makes one of the helper parsers throw.
    /// </summary>
    public override int Parse(string rawData)
    {
        int offset = 0;

        TableID = (TableIndex)ParseByte(rawData, ref offset);
        RecordID = ParseUInt16(rawData, ref offset);
        RecordLength = ParseUInt16(rawData, ref offset);
        RecordStatus = (RecordStatus)ParseByte(rawData, ref offset);
        _ = ParseByte(rawData, ref offset);   // Unused byte

        // The true flag swaps byte pairs before parsing: text "2C01" becomes "012C", giving 300.
        DeviceID = ParseUInt16(rawData, ref offset, true);
        PointId = ParseUInt16(rawData, ref offset, true);
        Offset = ParseUInt16(rawData, ref offset, true);
        Driver = ParseUInt16(rawData, ref offset, true);
        Flags = (PointFlagMasks)ParseUInt16(rawData, ref offset, true);
        // Status arrives as a 16-bit field but only its low byte is kept, so FormatData writes the
        // high byte back as 00.
        Status = new CmdPointStatus((byte)ParseUInt16(rawData, ref offset, true));
        Tick = ParseUInt16(rawData, ref offset, true);
        PointType = (PointType)ParseUInt16(rawData, ref offset, true);

        RawData = rawData.Substring(offset);

        return offset;
    } // Parse

    public override string FormatData()
    {
        var buffer = new StringBuilder();

        _ = buffer.Append(FormatByte((byte)TableID));
        _ = buffer.Append(FormatUInt16(RecordID));
        _ = buffer.Append(FormatUInt16(RecordLength));
        _ = buffer.Append(FormatByte((byte)RecordStatus));
        _ = buffer.Append(FormatByte(0));  // Unsued byte
        // Formatting mirrors Parse: 300 becomes "012C" and is then reversed to "2C01".
        _ = buffer.Append(FormatUInt16(DeviceID, true));
        _ = buffer.Append(FormatUInt16(PointId, true));
        _ = buffer.Append(FormatUInt16(Offset, true));
        _ = buffer.Append(FormatUInt16(Driver, true));
        _ = buffer.Append(FormatUInt16((ushort)Flags, true));
        _ = buffer.Append(FormatUInt16(Status.Bits, true));
        _ = buffer.Append(FormatUInt16(Tick, true));
        _ = buffer.Append(FormatUInt16((ushort)PointType, true));
        _ = buffer.Append(RawData);

        return buffer.ToString();
    }
}
