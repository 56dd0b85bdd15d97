using System.Text;
using System.Text.Json.Serialization;

namespace Connect.Models.TCP;

/// <summary>
/// Message class for structured data
/// </summary>
public class Message : DataParser
{
    #region Public Constants
    /// <summary>
    /// Broadcast address for messages
    /// </summary>
    public const ushort DESTINATIONID_ALL = 0;

    /// <summary>
    /// SourceID for the host driver
    /// </summary>
    public const ushort SOURCEID_HOST = 0xFFFF;
    #endregion

    #region Private Members
    /// <summary>
    /// Index for the protocol version of the message
    /// </summary>
    private const int versionIndex = 0;
    /// <summary>
    /// Index for the destination ID of the message
    /// </summary>
    private const int destinationIndex = 1;
    /// <summary>
    /// Index for the source ID of the message
    /// </summary>
    private const int sourceIndex = 2;
    /// <summary>
    /// Index for the command of the message
    /// </summary>
    private const int commandIndex = 3;
    /// <summary>
    /// Index for the data within the message
    /// </summary>
    private const int dataIndex = 4;
    #endregion

    #region Protected Members
    /// <summary>
    /// Protected member for message data
    /// </summary>
    protected string messageData;
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets or sets the protocol version of the message
    /// </summary>
    public byte ProtocolVersion { get; set; }

    /// <summary>
    /// Gets or sets the SourceID of the message. This is the ID of the device that is communicating.
    /// </summary>
    public ushort SourceID { get; set; }

    /// <summary>
    /// Gets or sets the DestinationID of the message. This is the ID of the device on the receiving end.
    /// </summary>
    public ushort DestinationID { get; set; }

    /// <summary>
    /// The command being sent to/from a controller.
    /// </summary>
    public virtual string Command { get; set; }

    /// <summary>
    /// Gets the bytes for a formatted message
    /// </summary>
    [JsonIgnore]
    public byte[] RawBytes
    {
        // Each read builds a fresh byte array from the current properties, so changing the
        // returned array does not change the message.
        get => FormatMessage();
        // Assigning bytes overwrites the header fields and Command in place. Input with fewer than
        // four fields leaves the message unchanged.
        set => ParseMessage(value);
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public Message()
    {
        // By default a message is version 1, sent from the host and addressed to every
        // destination.
        ProtocolVersion = 1;
        DestinationID = DESTINATIONID_ALL;
        SourceID = SOURCEID_HOST;
        messageData = string.Empty;
        Command = string.Empty;
    } // Message

    /// <summary>
    /// Constructor that accepts a command and optional data
    /// </summary>
    public Message(string command, string data) : this()
    {
        Command = command;
        Data = data;
    } // Message()

    /// <summary>
    /// Copy construtor
    /// </summary>
    /// <param name="message">An existing message.</param>
    public Message(Message message) : this()
    {
        // A null source leaves the defaults that this() set.
        if (message == null)
            return;

        ProtocolVersion = message.ProtocolVersion;
        SourceID = message.SourceID;
        DestinationID = message.DestinationID;
        Command = message.Command;
        Data = message.Data;
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// Parses a raw buffer into a message.
    /// </summary>
    /// <param name="rawBytes">A byte array containing the message.</param>
    private void ParseMessage(byte[] rawBytes)
    {
        // The split makes at most five pieces (dataIndex + 1). The fifth piece keeps the rest of
        // the text with its spaces, so Data may contain spaces. RemoveEmptyEntries lets runs of
        // spaces separate the header fields. Example: "01 0000 FFFF DAT a b\r\0" gives "01",
        // "0000", "FFFF", "DAT" and "a b\r\0".
        string[] messageComponents = Encoding.ASCII.GetString(rawBytes).Split(new char[] { ' ' }, dataIndex + 1, StringSplitOptions.RemoveEmptyEntries);

        if (messageComponents.Length >= 4)
        {
            // On a field that is not valid hex, TryParse sets value to 0, so that field becomes 0
            // and parsing does not stop.
            _ = int.TryParse(messageComponents[versionIndex], System.Globalization.NumberStyles.HexNumber, null, out int value);

            // Convert.ToByte throws OverflowException for a value outside 0 to FF. The ToUInt16
            // calls below throw for values outside 0 to FFFF.
            ProtocolVersion = Convert.ToByte(value);

            _ = int.TryParse(messageComponents[destinationIndex], System.Globalization.NumberStyles.HexNumber, null, out value);

            DestinationID = Convert.ToUInt16(value);

            _ = int.TryParse(messageComponents[sourceIndex], System.Globalization.NumberStyles.HexNumber, null, out value);

            SourceID = Convert.ToUInt16(value);

            Command = messageComponents[commandIndex];
            // Removes the CR and NUL that FormatMessage appends, and any LF, when the message has
            // no data field.
            Command = Command.TrimEnd(new char[] { '\r', '\n', '\0' });

            // If there is no fifth field, Data keeps whatever value it had before parsing.
            if (messageComponents.Length >= 5)
            {
                Data = messageComponents[dataIndex].TrimEnd(new char[] { '\r', '\n', '\0' });
            }
        }
    }

    /// <summary>
    /// Formats the message for transmission
    /// </summary>
    /// <returns>An array of bytes, representing the message</returns>
    private byte[] FormatMessage()
    {
        // Fixed-width upper-case hex header. Version 1, destination 0, source FFFF and command SEL
        // give "01 0000 FFFF SEL". The final bytes end with CR and NUL.
        string buffer = $"{ProtocolVersion:X2} {DestinationID:X4} {SourceID:X4} {Command}";

        // Without data, no trailing space is added, so ParseMessage finds exactly four fields.
        if (Data != null && Data.Length > 0)
            buffer += $" {Data}";

        // Add control characters
        buffer += "\r\0";

        // Encoding.ASCII turns every non-ASCII character into '?'.
        return Encoding.ASCII.GetBytes(buffer);
    }

    /// <inheritdoc/>
    public override int Parse(string rawData)
    {
        // Stores the text as given. It returns the number of characters consumed, and 0 for null
        // or empty input.
        messageData = rawData;

        return string.IsNullOrEmpty(rawData)
            ? 0
            : rawData.Length;
    }

    /// <inheritdoc/>
    public override string FormatData() => messageData;
    #endregion
}
