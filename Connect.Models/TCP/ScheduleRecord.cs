/*
 * Reads and writes a schedule table record. The inherited RecordResponse handles the table, record
 * ID and length header, and this class parses or builds the body that follows it. FormatData
 * stores the body into RecordData before the base prepends the header.
 */
using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Schedule record for schedule command/response
/// </summary>
public sealed class ScheduleRecord : RecordResponse
{
    #region Private Constants
    private const int DESCRIPTION_LENGTH = 18;
    #endregion

    #region Public Properties
    /// <summary>
    /// The request command.
    /// </summary>
    public override string RequestCommand => "SEL";
    /// <summary>
    /// The response command.
    /// </summary>
    public override string ResponseCommand => "DAT";

    public ushort FirstRange { get; set; }
    public string Description { get; set; }
    public RecordStatus RecordStatus { get; set; }
    #endregion

    #region Constructors
    public ScheduleRecord()
    {
        FirstRange = 0;
        Description = string.Empty;
        RecordStatus = RecordStatus.Unallocated;
    }

    /// <summary>
    /// Constructor with rawdata
    /// </summary>
    public ScheduleRecord(string rawData) : this() => _ = Parse(rawData);
    #endregion

    public override int Parse(string rawData)
    {
        // The base consumes the 10-character header and returns 10, so the body reads start there.
        int offset = base.Parse(rawData);

        RecordStatus = (RecordStatus)ParseByte(rawData, ref offset);

        offset += 2;    // We're skipping on byte

        FirstRange = ParseUInt16(rawData, ref offset, true);
        // Reads up to 18 ASCII bytes (36 hex characters), so a full record ends at offset 54; zero
        // padding from FormatString comes back as trailing null characters.
        Description = ParseString(rawData, ref offset, DESCRIPTION_LENGTH);

        return offset;
    }

    public override string FormatData()
    {
        var buffer = new StringBuilder();

        _ = buffer.Append(FormatByte((byte)RecordStatus));
        _ = buffer.Append(FormatByte(0));
        _ = buffer.Append(FormatUInt16(FirstRange, true));
        _ = buffer.Append(FormatString(Description, DESCRIPTION_LENGTH));

        RecordData = buffer.ToString();

        return base.FormatData();
    }
}
