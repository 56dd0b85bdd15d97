using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST;

public class WiegandFormatPointRecord
{
    public WiegandFormatPointRecord()
    {
        Name = string.Empty;
        // Both masks start as "0x00000000".
        EvenMask = ConvertBitMask(0);
        OddMask = ConvertBitMask(0);
    }

    public int Index { get; set; }

    public string Name { get; set; }

    public int PinCode { get; set; }

    public int Bidirectional { get; set; }

    public int Bits { get; set; }

    public int CardStart { get; set; }

    public int CardLength { get; set; }

    public int SiteStart { get; set; }

    public int SiteLength { get; set; }

    /// <summary>
    ///     0x00000000 to 0xFFFFFFFF - - Represents a bit mask for the parity check on the even pulses of the Wiegand stream.
    ///     EvenMask : OddMask - - If =0xFFFF, then it indicates that this parameter is don’t care.
    /// </summary>
    public string EvenMask { get; set; }

    /// <summary>
    ///     0x00000000 to 0xFFFFFFFF - - Represents a bit mask for the parity check on the odd pulses on the Wiegand stream.
    ///     EvenMask : OddMask - - If =0xFFFFFFFF, then it indicates that this parameter is don’t care.
    /// </summary>
    public string OddMask { get; set; }

    public int ParityEnabled { get; set; }

    public int DataFormatType { get; set; }

    /// <summary>
    /// Parsed from hex on every read. Convert.ToInt64 with base 16 accepts the "0x" prefix, and
    /// text that is not hex throws FormatException.
    /// </summary>
    [JsonIgnore] public long EvenMaskValue { get => Convert.ToInt64(EvenMask, 16); set => EvenMask = ConvertBitMask(value); }

    [JsonIgnore] public long OddMaskValue { get => Convert.ToInt64(OddMask, 16); set => OddMask = ConvertBitMask(value); }

    /// <summary>
    /// Writes at least eight uppercase hex digits. For example, 255 gives "0x000000FF". Values
    /// wider than 32 bits give more digits, and -1 gives "0xFFFFFFFFFFFFFFFF".
    /// </summary>
    private static string ConvertBitMask(long mask) => $"0x{mask:X8}";
}
