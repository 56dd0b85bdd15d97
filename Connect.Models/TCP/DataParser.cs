using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Base class which exposes generic parsing functionality.
/// </summary>
public class DataParser
{
    /// <summary>
    /// The request command associated with this message.
    /// </summary>
    public virtual string RequestCommand => throw new NotSupportedException();

    /// <summary>
    /// The response command associated with this message.
    /// </summary>
    public virtual string ResponseCommand => throw new NotSupportedException();

    /// <summary>
    /// Gets or sets whether the TCP response was empty. If so, the defaults are used.
    /// </summary>
    public bool IsEmpty { get; set; }

    /// <summary>
    /// The command data
    /// </summary>
    public string Data
    {
        get => FormatData();
        set => _ = Parse(value);
    } // Data

    #region Methods
    /// <summary>
    /// Used to format a message payload.
    /// </summary>
    /// <returns>String representation for the message payload.</returns>
    public virtual string FormatData() => throw new NotSupportedException();

    /// <summary>
    /// Parses incoming data into the object's properties
    /// </summary>
    /// <param name="rawData">The unparsed string</param>
    /// <returns>The number of characters parsed</returns>
    public virtual int Parse(string rawData) => throw new NotSupportedException();

    /// <summary>
    /// Default constructor.
    /// </summary>
    public DataParser() => IsEmpty = false;

    /// <summary>
    /// Parses a byte from a data stream (string) at a given offset and advances the offset past it.
    /// </summary>
    /// <param name="data">The source string</param>
    /// <param name="offset">The starting position (offset).</param>
    /// <returns>The parsed byte.</returns>
    protected static byte ParseByte(string data, ref int offset)
    {
        byte result = byte.Parse(data.AsSpan(offset, 2), System.Globalization.NumberStyles.HexNumber);
        offset += 2;

        return result;
    }

    protected static ushort ParseUInt16(string data, ref int offset) => ParseUInt16(data, ref offset, false);
    protected static ushort ParseUInt16(string data, ref int offset, bool reverseBytes)
    {
        string stringBuffer = data.Substring(offset, 4);
        ushort result = ushort.Parse(reverseBytes ? ReverseBytes(stringBuffer) : stringBuffer, System.Globalization.NumberStyles.HexNumber);
        offset += 4;

        return result;
    }

    protected static uint ParseUInt32(string data, ref int offset) => ParseUInt32(data, ref offset, false);
    protected static uint ParseUInt32(string data, ref int offset, bool reverseBytes)
    {
        string stringBuffer = data.Substring(offset, 8);
        uint result = uint.Parse(reverseBytes ? ReverseBytes(stringBuffer) : stringBuffer, System.Globalization.NumberStyles.HexNumber);
        offset += 8;

        return result;
    }

    protected static ulong ParseUInt64(string data, ref int offset) => ParseUInt64(data, ref offset, false);
    protected static ulong ParseUInt64(string data, ref int offset, bool reverseBytes)
    {
        string stringBuffer = data.Substring(offset, 12);
        ulong result = ulong.Parse(reverseBytes ? ReverseBytes(stringBuffer) : stringBuffer, System.Globalization.NumberStyles.HexNumber);
        offset += 12;

        return result;
    }

    protected static string ParseString(string data, ref int offset, int length)
    {
        var buffer = new byte[length];
        int count = 0;

        while (count < length && offset < data.Length)
        {
            buffer[count++] = ParseByte(data, ref offset);
        }

        return Encoding.ASCII.GetString(buffer);
    } // ParseString

    /// <summary>
    /// Reverses a string.
    /// </summary>
    /// <param name="original">The input string.</param>
    /// <returns>A string.</returns>
    protected static string Reverse(string original)
    {
        char[] charArray = original.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    } // Reverse()

    /// <summary>
    /// Formats an unformatted ASCII string into a hexadecimal message string.
    /// </summary>
    /// <param name="unformattedString"></param>
    /// <returns></returns>
    protected static string FormatString(string unformattedString, int length)
    {
        if (length <= 0)
            return string.Empty;

        unformattedString ??= string.Empty;

        if (unformattedString.Length > length)
            unformattedString = unformattedString.Substring(0, length);

        var buffer = new StringBuilder();

        byte[] unformattedStringBuffer = Encoding.ASCII.GetBytes(unformattedString);
        int bufferPosition = 0;

        // Write out unformatted bytes
        while (bufferPosition < unformattedStringBuffer.Length && bufferPosition < length)
            _ = buffer.Append(unformattedStringBuffer[bufferPosition++].ToString("X2"));

        // Write out padding
        while (bufferPosition++ < length)
            _ = buffer.Append("00");

        return buffer.ToString();
    } // FormatString

    /// <summary>
    /// Formats a 32-bit integer, optionally reversing the bytes for endianness.
    /// </summary>
    /// <param name="value">The input value to format.</param>
    /// <returns>A formatted string</returns>
    protected static string FormatUInt32(ulong value) => FormatUInt32(value, false);
    protected static string FormatUInt32(ulong value, bool reverseBytes)
    {
        string original = value.ToString("X8");

        return !reverseBytes
            ? original
            : ReverseBytes(original);
    }

    /// <summary>
    /// Formats a 16-bit integer, optionally reversing the bytes for endianness
    /// </summary>
    /// <param name="value">The value to format.</param>
    /// <returns>A formatted string</returns>
    protected static string FormatUInt16(ushort value) => FormatUInt16(value, false);
    protected static string FormatUInt16(ushort value, bool reverseBytes)
    {
        string original = value.ToString("X4");

        return !reverseBytes
            ? original
            : ReverseBytes(original);
    }

    /// <summary>
    /// Formats a byte.
    /// </summary>
    /// <param name="value">The value to format.</param>
    /// <returns>A formatted string.</returns>
    protected static string FormatByte(byte value) => value.ToString("X2");

    /// <summary>
    /// Reverses the bytes in a hexadecimal string.
    /// </summary>
    /// <param name="buffer">A string containing the bytes in little endian order.</param>
    /// <returns>A string containing the bytes in reverse order.</returns>
    protected static string ReverseBytes(string buffer)
    {
        if (buffer == null || buffer.Length == 2)
            return string.Empty;

        if (buffer.Length % 2 != 0)
            throw new ArgumentException("Buffer must be an even number of characters in length.", nameof(buffer));

        var result = new StringBuilder();

        // Loop in reverse in segments of two
        for (int i = buffer.Length - 2; i >= 0; i -= 2)
            _ = result.Append(buffer.AsSpan(i, 2));

        return result.ToString();
    } // ReverseBytes
    #endregion
} // class DataParser
