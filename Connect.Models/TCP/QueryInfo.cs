namespace Connect.Models.TCP;

/// <summary>
/// Message class for Query Info command
/// </summary>
public sealed class QueryInfo : DataParser
{
    #region Properties
    /// <summary>
    /// The request command
    /// </summary>
    public override string RequestCommand => "QRY";

    /// <summary>
    /// The response command for the query.
    /// </summary>
    public override string ResponseCommand => "HI!";

    /// <summary>
    /// The number of boards in the SWH device.
    /// </summary>
    public byte BoardCount { get; set; }

    /// <summary>
    /// The device ID of the SWH.
    /// </summary>
    public ushort DeviceID { get; set; }

    /// <summary>
    /// The serial number of the SWH.
    /// </summary>
    public ulong SerialNumber { get; set; }

    /// <summary>
    /// The device type.
    /// </summary>
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// The device signature
    /// </summary>
    public ushort Signature { get; set; }

    /// <summary>
    /// Indicates whether the device has a web interface.
    /// </summary>
    public bool WebEnabled { get; set; }

    /// <summary>
    /// Stores the boards located on the device.
    /// </summary>
    public BoardInformation[] Boards { get; set; }

    /// <summary>
    /// Device build number.
    /// </summary>
    public int BuildNumber { get; set; }

    /// <summary>
    /// The raw data from the device.
    /// </summary>
    public string RawData { get; set; }
    #endregion

    #region Constructors
    /// <summary>
    /// Blank constructor
    /// </summary>
    public QueryInfo()
    {
        BoardCount = 0;
        DeviceID = 0;
        SerialNumber = 0;
        DeviceType = DeviceType.Unknown;
        Signature = 0;
        WebEnabled = false;
        BoardCount = 0;
        // Only two board slots are kept, and any boards reported after the second are read and
        // discarded.
        Boards = new BoardInformation[2];
        RawData = string.Empty;

        // Only the bool constructor sets IsEmpty to true.
        IsEmpty = false;
    } // QueryInfo

    /// <summary>
    /// Constructor for rawdata string
    /// </summary>
    public QueryInfo(string rawData) : this() => _ = Parse(rawData);

    /// <summary>
    /// Constructor for IsEmpty;
    /// </summary>
    public QueryInfo(bool isEmpty) : this() => IsEmpty = isEmpty;
    #endregion

    public override int Parse(string rawData)
    {
        // Null or empty input returns 0 and leaves RawData and every field unchanged.
        if (string.IsNullOrEmpty(rawData))
            return 0;

        RawData = rawData;

        // This is always false here, because empty input has already returned.
        IsEmpty = RawData.Length == 0;

        int offset = 0;

        DeviceID = ParseUInt16(rawData, ref offset);
        DeviceType = (DeviceType)ParseByte(rawData, ref offset);
        Signature = ParseUInt16(rawData, ref offset);
        WebEnabled = ParseByte(rawData, ref offset) != 0;
        SerialNumber = ParseUInt64(rawData, ref offset);
        BoardCount = ParseByte(rawData, ref offset);

        for (int i = 0; i < BoardCount; i++)
        {
            // The five bytes of an extra board are still consumed in the else branch, so the
            // fields that follow stay aligned.
            if (i < Boards.Length)
            {
                Boards[i] = new BoardInformation()
                {
                    BoardType = (BoardType)ParseByte(rawData, ref offset),
                    BoardRevisionMajor = ParseByte(rawData, ref offset),
                    BoardRevisionMinor = ParseByte(rawData, ref offset),
                    FirmwareRevisionMajor = ParseByte(rawData, ref offset),
                    FirmwareRevisionMinor = ParseByte(rawData, ref offset),
                };
            }
            else
            {
                _ = ParseByte(rawData, ref offset);
                _ = ParseByte(rawData, ref offset);
                _ = ParseByte(rawData, ref offset);
                _ = ParseByte(rawData, ref offset);
                _ = ParseByte(rawData, ref offset);
            }
        }

        // The build number is an optional trailing field. If reading it fails, the failure is
        // swallowed and BuildNumber keeps its previous value.
        if (rawData.Length > offset)
        {
            try
            {
                BuildNumber = ParseByte(rawData, ref offset);
            }
            catch (Exception)
            {

            }
        }

        // This always returns 0, whatever offset was reached.
        return 0;
    } // ParseData

    /// <summary>
    /// Gets the raw data from the TCP response. Overrides Object.ToString().
    /// </summary>
    /// <returns>Returns a string containing the raw data.</returns>
    public override string ToString() => RawData.TrimEnd(new char[] { '\r', '\n', '\0' });
}
