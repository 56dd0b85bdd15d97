/*
 * Record-change confirmation, sent as the AddRecord command and answered with CNF, carrying a
 * confirmation code, a table and a record id. Parse reads the code first, then reads each later
 * field only if enough characters remain, so a short reply keeps the defaults for the missing
 * fields.
 */
using System.Text;
using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.TCP;

public sealed class ConfirmRecordChange : DataParser
{
    public override string RequestCommand => Commands.AddRecord;
    public override string ResponseCommand => "CNF";
    // Properties
    public byte ConfirmationCode { get; set; }
    public TableIndex TableID { get; set; }
    public ushort RecordID { get; set; }

    // Constructors

    /// <summary> Default constructor to set each element of the values to 0. </summary>
    public ConfirmRecordChange()
    {
        ConfirmationCode = 0;
        TableID = TableIndex.Point;
        RecordID = 0;
    }

    /// <summary> Constructor that calls Parse() with the given raw data as input. </summary>
    public ConfirmRecordChange(string rawData) : this()
    {
        Parse(rawData);
    }

    public override int Parse(string rawData)
    {
        int fp = 0;
        ConfirmationCode = DataParser.ParseByte(rawData, ref fp);
        // TableID is read only when at least 2 characters remain, and RecordID only when 4 more
        // remain after that; a reply holding only the code leaves TableID at Point and RecordID at
        // 0.
        if (rawData.Length >= fp + 2)
        {
            TableID = (TableIndex)DataParser.ParseByte(rawData, ref fp);
            if (rawData.Length >= fp + 4)
            {
                RecordID = DataParser.ParseUInt16(rawData, ref fp);
            }

        }
        return fp;
    }

    public override string FormatData()
    {
        StringBuilder query = new StringBuilder();
        // Always writes all three fields, in the order Parse reads them.
        query.Append(DataParser.FormatByte(ConfirmationCode));
        query.Append(DataParser.FormatByte((byte)TableID));
        query.Append(DataParser.FormatUInt16(RecordID));
        return query.ToString();
    }
}
