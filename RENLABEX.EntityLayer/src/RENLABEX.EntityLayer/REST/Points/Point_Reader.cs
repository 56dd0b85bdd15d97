using RENLABEX.EntityLayer.Enums;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Card Reader Point within the RENLABEX access control system.
    /// This point combines both inputs and relays to provide a complete card reader
    /// interface with access control capabilities.
    /// </summary>
    public class ReaderPoint : BasePoint
    {
        /// <summary>
        /// Point flags defining reader behavior and characteristics.
        /// Combines POINTFORCE_MASK (0x0010), FORCEEVENT_MASK (0x1000), and POINTENABLED_MASK (0x8000) flags.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;
        
        /// <summary>
        /// Subscriber List defining the behavior of the point.
        /// </summary>
        [JsonPropertyName("readerSubscriberList")]
        public int ReaderSubscriberList
        {
            // All integer fields of this class are plain ints. No range checks apply here or
            // during deserialization.
            get;set;
        }

        /// <summary>
        /// Reader mode defining how the reader operates.
        /// </summary>
        [JsonPropertyName("readerMode")]
        public int ReaderMode
        {
            get;set;
        }

        /// <summary>
        /// Reader zone affects point behavior.
        /// </summary>
        [JsonPropertyName("readerZone")]
        public int ReaderZone
        {
            get;set;
        }

        /// <summary>
        /// Reader direction.
        /// </summary>
        [JsonPropertyName("readerDirection")]
        public int ReaderDirection
        {
            get;set;
        }

        /// <summary>
        /// Keypad mode defining how the keypad operates.
        /// </summary>
        [JsonPropertyName("keypadMode")]
        public int KeypadMode
        {
            get;set;
        }

        /// <summary>
        /// Keypad schedule defining the point behavior.
        /// </summary>
        [JsonPropertyName("keypadSchedule")]
        public int KeypadSchedule
        {
            get;set;
        }

        /// <summary>
        /// Reader type.
        /// </summary>
        [JsonPropertyName("readerType")]
        public int ReaderType
        {
            get;set;
        }

        /// <summary>
        /// Baud rate.
        /// </summary>    
        [JsonPropertyName("baudRate")]
        public uint BaudRate
        {
            get;set;
        }

        /// <summary>
        /// Data length.
        /// </summary>
        [JsonPropertyName("dataLength")]
        public int DataLength
        {
            get;set;
        }

        /// <summary>
        /// Is encryption active.
        /// </summary>
        [JsonPropertyName("useEncryption")]
        public int UseEncryption
        {
            get;set;
        }

        /// <summary>
        /// Length of the Encrypt or Decrypt key.
        /// </summary>
        [JsonPropertyName("encryptDecryptKeyLength")]
        public int UncryptDecryptKeyLength
        {
            get;set;
        }

        /// <summary>
        /// The Encrypt or decrypt key.
        /// </summary>
        [JsonPropertyName("encryptDecryptKey")]
        public byte[] EncryptDecryptKey
        {
            get;set;
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ReaderPoint with default settings.
        /// </summary>
        public ReaderPoint() : base()
        {
            // Set the default point type
            PointType = PointFactory.READERPORT;
            Description = "Card Reader";
            // With the listed mask values, FLAGS is 0x0010 | 0x1000 | 0x8000 = 0x9010.
            PointFlag = (ushort)FLAGS;
            ReaderMode = (int)CardReaderMode.NORMAL;
            KeypadMode = 0;
            ReaderDirection = 0;
            ReaderType = 0;
            BaudRate = 0;
            DataLength = 0;
            UseEncryption = 0;
            UncryptDecryptKeyLength = 0;
            // The key buffer is 32 zero bytes and its length field is 0. System.Text.Json reads
            // and writes a byte[] as a base64 string, not a number array.
            EncryptDecryptKey = new byte[32];
        }

        /// <summary>
        /// Initializes a new instance of the ReaderPoint class with specified parameters.
        /// This constructor creates a reader point with a defined index,
        /// subscriber list, driver, direction and mode.
        /// </summary>
        /// <param name="index">The index/identifier for this reader point.</param>
        /// <param name="subscriber">The subscriber points ID.</param>
        /// <param name="driver">The driver points ID.</param>
        /// <param name="direction">The direction of the card reader.</param>
        /// <param name="reader">The mode of the card reader.</param>
        public ReaderPoint(int index,int subscriber, int driver, CardReaderDirection direction, CardReaderMode reader) : this()
        {
            PointId = Index = index;
            ReaderSubscriberList = subscriber;
            // PointDriver and ReaderSubscriberList are point IDs, and nothing here checks that
            // they exist.
            PointDriver = driver;
            ReaderMode = (int)reader;
            // The enum is cast to ushort before widening to int, so a negative value wraps. For
            // example, -1 is stored as 65535.
            ReaderDirection = (ushort)direction;
        }
        #endregion

        /// <summary>
        /// Returns a string representation of this reader point object, 
        /// including all inherited properties plus reader-specific
        /// properties and the key bytes formatted as comma-separated values.
        /// </summary>
        /// <returns>String representation of this reader point object</returns>
        public override string ToString()
        {
            // Lists all key bytes in decimal, so the output always contains the full 32-byte
            // buffer unless it has been replaced.
            return $"{base.ToString()}, ReaderSubscriberList: {ReaderSubscriberList}, ReaderMode: {ReaderMode}, ReaderZone: {ReaderZone}, ReaderDirection: {ReaderDirection}, KeypadMode: {KeypadMode}, KeypadSchedule: {KeypadSchedule}, ReaderType: {ReaderType}, BaudRate: {BaudRate}, DataLength: {DataLength}, UseEncryption: {UseEncryption}, UncryptDecryptKeyLength: {UncryptDecryptKeyLength}, EncryptDecryptKey: [{string.Join(", ", EncryptDecryptKey)}]";
        }
    }
}
