/*
 * Wiegand card format record whose parity masks travel in JSON as hex strings, with typed long
 * accessors that parse and rewrite those strings and are kept out of JSON.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.RequestContracts.Models;

public sealed class WiegandFormatPointRecord
{
	public int Index { get; set; }
	public string Name { get; set; }
	public int PinCode { get; set; }
	public int Bidirectional { get; set; }
	public int Bits { get; set; }
	public int CardStart { get; set; }
	public int CardLength { get; set; }
	public int SiteStart { get; set; }
	public int SiteLength { get; set; }
	public string EvenMask { get; set; }
	public string OddMask { get; set; }
	public int ParityEnabled { get; set; }
	public int DataFormatType { get; set; }

	[JsonIgnore]
	public long EvenMaskValue
	{
		get
		{
			// Parses the text as base 16, where a leading 0x is accepted; text that is not hex
			// makes this getter throw.
			return Convert.ToInt64( EvenMask, 16 );
		}
		set
		{
			EvenMask = ConvertBitMask( value );
		}
	}

	[JsonIgnore]
	public long OddMaskValue
	{
		get
		{
			return Convert.ToInt64( OddMask, 16 );
		}
		set
		{
			OddMask = ConvertBitMask( value );
		}
	}

	public WiegandFormatPointRecord()
	{
		Index = 0;
		Name = string.Empty;
		PinCode = 0;
		Bidirectional = 0;
		Bits = 0;
		CardStart = 0;
		CardLength = 0;
		SiteStart = 0;
		SiteLength = 0;
		EvenMask = ConvertBitMask( 0x00000000 );
		OddMask = ConvertBitMask( 0x00000000 );
		ParityEnabled = 0;
		DataFormatType = 1;
	}

	/// <summary>
	/// Writes 0x plus at least eight upper-case hex digits, so 255 becomes 0x000000FF; larger
	/// values use more digits and negatives show all sixteen.
	/// </summary>
	private static string ConvertBitMask( long mask ) => $"0x{mask:X8}";
}
