using Connect.Models.Enums;
using Connect.Models.REST.Converters;
using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points;

/// <summary>
/// Represents a card reader point that manages the configuration and operation
/// of a card reader hardware device within the system.
/// </summary>
public sealed class ReaderPoint: BasePoint
{
    /// <summary>
    /// Default flag configuration for reader points.
    /// Combines force point, force event, and point enabled masks.
    /// </summary>
    private const PointFlagMasks FLAGS =
        PointFlagMasks.POINTFORCE_MASK |
        PointFlagMasks.FORCEEVENT_MASK |
        PointFlagMasks.POINTENABLED_MASK;

    /// <summary>
    /// Gets or sets the index of the subscriber list that this reader updates
    /// when it receives card data or keypad input.
    /// </summary>
    [JsonPropertyName("readerSubscriberList")]
    public int ReaderSubscriberList { get; set; }

    /// <summary>
    /// Gets or sets the operational mode of the card reader.
    /// Determines how the reader processes card data and keypad codes.
    /// </summary>
    [JsonPropertyName("readerMode")]
    public int ReaderMode { get; set; }

    /// <summary>
    /// Gets or sets the zone identifier associated with this reader.
    /// Used for anti-passback functionality and zone-based access control.
    /// </summary>
    [JsonPropertyName("readerZone")]
    public int ReaderZone { get; set; }

    /// <summary>
    /// Gets or sets the direction configuration for the reader.
    /// Defines whether the reader is an entry/exit reader or a single-direction reader.
    /// Also refers to the slot in the driver where the subscriber list and publisher list are located.
    /// </summary>
    [JsonPropertyName("readerDirection")]
    public int ReaderDirection { get; set; }

    /// <summary>
    /// Gets or sets the keypad mode for the reader.
    /// Determines whether the reader keypad is active and how it processes input.
    /// </summary>
    [JsonPropertyName("keypadMode")]
    public int KeypadMode { get; set; }

    /// <summary>
    /// Gets or sets the schedule for keypad activation.
    /// Determines when the keypad is available for input during different time periods.
    /// </summary>
    [JsonPropertyName("keypadSchedule")]
    public int KeypadSchedule { get; set; }

    /// <summary>
    /// Gets or sets the type of card reader hardware being used.
    /// Different types support different card formats and capabilities.
    /// </summary>
    [JsonPropertyName("readerType")]
    public int ReaderType { get; set; }

    /// <summary>
    /// Gets or sets the communication baud rate for the reader hardware.
    /// Must be a valid baud rate supported by the reader (typically 9600, 14400, 28800, or 57600).
    /// </summary>
    [JsonPropertyName("baudRate")]
    public uint BaudRate { get; set; }

    /// <summary>
    /// Gets or sets the data length in bits for the card-reader communication.
    /// Standard card communications typically use 26, 32, 34, 56 or 128-bit data lengths.
    /// </summary>
    [JsonPropertyName("dataLength")]
    public int DataLength { get; set; }

    /// <summary>
    /// Gets or sets whether encryption is enabled for the reader communication.
    /// 0 = No encryption, 1 = Use encryption/decryption.
    /// </summary>
    [JsonPropertyName("useEncryption")]
    public int UseEncryption { get; set; }

    /// <summary>
    /// Gets or sets the length of the encryption/decryption key in bytes.
    /// Must be between 0 and 32 bytes when encryption is enabled.
    /// </summary>
    [JsonPropertyName("encryptDecryptKeyLength")]
    public int UncryptDecryptKeyLength { get; set; }

    /// <summary>
    /// Gets or sets the encryption/decryption key used for secure communication with the reader.
    /// Array contains the key bytes (0-32 bytes maximum).
    /// </summary>
    [JsonPropertyName("encryptDecryptKey")]
    [JsonConverter(typeof(ByteArrayFromIntArrayConverter))]
    public byte[] EncryptDecryptKey { get; set; }

    /// <summary>
    /// Initializes a new instance of the ReaderPoint class with default values.
    /// Sets up a basic card reader configuration suitable for most applications.
    /// </summary>
    public ReaderPoint()
    {
        PointType = READERPORT;
        Description = "Card Reader";
        // PointFlag holds the ushort value of the force point, force event and enabled mask
        // combination.
        PointFlag = (ushort)FLAGS;
        // ReaderMode is the only setting here that defaults to nonzero. Deserialization assigns
        // JSON values after this constructor, so these defaults survive only for members the JSON
        // omits.
        ReaderMode = 1;         // Default reader mode
        KeypadMode = 0;         // Keypad disabled by default
        ReaderDirection = 0;    // Default direction
        ReaderType = 0;         // Default reader type
        BaudRate = 0;         // Default baud rate
        DataLength = 0;         // Default data length
        UseEncryption = 0;      // Encryption disabled by default
        UncryptDecryptKeyLength = 0;        // Default encryption key length
        // This 32-byte buffer matches the stated maximum key length, while the length field stays
        // 0. When the JSON supplies encryptDecryptKey, ByteArrayFromIntArrayConverter replaces the
        // buffer with an array exactly as long as the JSON list. Its Length then need not be 32
        // nor equal UncryptDecryptKeyLength, and this class does not keep the two in step.
        EncryptDecryptKey = new byte[32]; // Default encryption key is empty
    }

    /// <summary>
    /// Initializes a new instance of the ReaderPoint class with specified configuration.
    /// Creates a reader with the specified subscriber list, driver, direction, and mode settings.
    /// </summary>
    /// <param name="index">The index of the point.</param>
    /// <param name="subscriber">The subscriber list index for reader data.</param>
    /// <param name="driver">The driver index for the reader hardware.</param>
    /// <param name="direction">The reader direction (EntryExit or SingleDirection).</param>
    /// <param name="reader">The reader mode to use.</param>
    public ReaderPoint(int index,
        int subscriber, 
        int driver, 
        CardReaderDirection direction,
        CardReaderMode reader) : this()
    {
        // PointId and Index are set to the same value.
        PointId = Index = index;
        ReaderSubscriberList = subscriber;
        // driver goes to the base PointDriver. This constructor never sets ReaderZone or the
        // keypad or encryption fields, so those keep the parameterless defaults.
        PointDriver = driver;
        ReaderMode = (int)reader;
        // The ushort cast keeps only the enum's low 16 bits before the value widens back to int.
        ReaderDirection = (ushort)direction;
    }

    /// <summary>
    /// Returns a string representation of the reader point with all configuration details.
    /// Includes subscriber list, reader type settings, encryption settings, and communication parameters.
    /// </summary>
    /// <returns>A formatted string containing the reader point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"ReaderSubscriberList: {ReaderSubscriberList}, " +
        $"ReaderMode: {ReaderMode}, " +
        $"ReaderZone: {ReaderZone}, " +
        $"ReaderDirection: {ReaderDirection}, " +
        $"KeypadMode: {KeypadMode}, " +
        $"KeypadSchedule: {KeypadSchedule}, " +
        $"ReaderType: {ReaderType}, " +
        $"BaudRate: {BaudRate}, " +
        $"DataLength: {DataLength}, " +
        $"UseEncryption: {UseEncryption}, " +
        $"UncryptDecryptKeyLength: {UncryptDecryptKeyLength}, " +
        $"EncryptDecryptKey: [{string.Join(", ", EncryptDecryptKey)}]";
}
