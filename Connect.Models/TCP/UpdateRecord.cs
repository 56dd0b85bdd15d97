using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Builds the UDR confirmation command for data.
/// </summary>
public class UpdateRecord : DataParser
{
    /// <summary>
    /// Property that sets the request command.
    /// </summary>
    public override string RequestCommand => "SEL";

    /// <summary>
    /// Property that sets the response command.
    /// </summary>
    public override string ResponseCommand => "DAT";

    /// <summary>
    /// An 8-bit unique code for the record update
    /// </summary>
    public byte ConfirmationCode { get; set; }

    /// <summary>
    /// The RecordID to update
    /// </summary>
    public ushort RecordID { get; set; }

    /// <summary>
    /// The TableID to update
    /// </summary>
    public TableIndex TableID { get; set; }

    /// <summary>
    /// The length of the record to be sent to the controller.
    /// </summary>
    public byte RecordLength { get; set; }

    public UpdateRecord()
    {
        var rng = new Random();

        // The upper bound of Random.Next is exclusive, so the code is always between 1 and 254 and
        // never 0 or 0xFF.
        ConfirmationCode = (byte)rng.Next(1, 0xFF);

        RecordID = 0;
        TableID = TableIndex.Point;
        RecordLength = 0;
    }

    /// <summary>
    /// Constructor to build from a string
    /// </summary>
    public UpdateRecord(string rawData) : this() => _ = Parse(rawData);

    /// <summary>
    /// This constructor does not chain to the default constructor. Every field except the
    /// confirmation code comes from the source.
    /// </summary>
    public UpdateRecord(RecordResponse source)
    {
        TableID = source.TableID;
        RecordID = source.RecordID;
        // Only the low byte survives. For example, 0x0123 becomes 0x23.
        RecordLength = (byte)(source.RecordLength & 0xFF); // Slice high byte
        var rng = new Random();

        ConfirmationCode = (byte)rng.Next(1, 0xFF);
    }

    public override int Parse(string rawData)
    {
        // The header has a fixed layout of 10 hex characters: confirmation code (0-1), table
        // (2-3), record ID (4-7) and length (8-9).
        if (rawData.Length < 10)
            throw new ArgumentException("Unparsed string too short");

        // TryParse failures are ignored, which leaves _value at 0, so an unreadable field becomes
        // 0.
        _ = int.TryParse(rawData.AsSpan(0, 2), System.Globalization.NumberStyles.HexNumber, null, out int _value);

        ConfirmationCode = Convert.ToByte(_value);


        _ = int.TryParse(rawData.AsSpan(2, 2), System.Globalization.NumberStyles.HexNumber, null, out _value);

        TableID = (TableIndex)(byte)_value;


        _ = int.TryParse(rawData.AsSpan(4, 4), System.Globalization.NumberStyles.HexNumber, null, out _value);

        RecordID = Convert.ToUInt16(_value);


        _ = int.TryParse(rawData.AsSpan(8, 2), System.Globalization.NumberStyles.HexNumber, null, out _value);

        RecordLength = Convert.ToByte(_value);

        // The header width is fixed, so the return value is always 10.
        return 10;
    } // Parse()

    /// <summary>
    /// Formats the record into data for transmission
    /// </summary>
    /// <returns></returns>
    public override string FormatData()
    {
        var buffer = new StringBuilder();

        // This writes the same 10-character layout that Parse reads. For example, code 0x1A, table
        // 3, record 0x0102 and length 22 give "1A03010216".
        _ = buffer.Append((ConfirmationCode).ToString("X2"));
        _ = buffer.Append(((byte)TableID).ToString("X2"));
        _ = buffer.Append(RecordID.ToString("X4"));
        _ = buffer.Append(RecordLength.ToString("X2"));

        return buffer.ToString();
    } // FormatData
} // class UpdateRecord
