using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Represents a generic record from the controller.
/// </summary>
public class RecordResponse : RequestMessage
{
    #region Properties
    /// <summary>
    /// This is the same SEL/DAT pair that UpdateRecord uses.
    /// </summary>
    public override string RequestCommand => "SEL";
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

    /// <summary>
    /// This holds everything after the header, exactly as received. FormatData appends it
    /// unchanged, so a parsed record formats back to the same text.
    /// </summary>
    protected string RecordData { get; set; }
    #endregion

    #region Constructors
    public RecordResponse()
    {
        RecordID = 0;
        TableID = TableIndex.Point;
        RecordLength = 0;
        RecordData = string.Empty;
    }

    public RecordResponse(string rawData) : this() => _ = Parse(rawData);
    #endregion

    public override int Parse(string rawData)
    {
        int offset = 0;

        TableID = (TableIndex)ParseByte(rawData, ref offset);
        RecordID = ParseUInt16(rawData, ref offset);
        // RecordLength is only stored; it does not limit how much of the string becomes
        // RecordData.
        RecordLength = ParseUInt16(rawData, ref offset);

        // The remainder is not cut to RecordLength.
        RecordData = rawData.Substring(offset);

        return offset;
    } // Parse

    public override string FormatData()
    {
        var buffer = new StringBuilder();

        _ = buffer.Append(FormatByte((byte)TableID));
        _ = buffer.Append(FormatUInt16(RecordID));
        _ = buffer.Append(FormatUInt16(RecordLength));
        _ = buffer.Append(RecordData);

        return buffer.ToString();
    }
}
