/*
 * Request body carrying a list of Wiegand credential format records, with JSON round-tripping
 * through a source-generated serializer context; deserialization never throws and falls back to an
 * empty list.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using Connect.Models.REST.RequestContracts.Models;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class AddWiegandFormatsContract
{
	public List<WiegandFormatPointRecord> CredentialFormats { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public AddWiegandFormatsContract()
	{
		CredentialFormats = new();
	}

	/// <summary>
	/// Public Constructor with List
	/// </summary>
	public AddWiegandFormatsContract( List<WiegandFormatPointRecord> formats )
	{
		// Stores the caller's list itself rather than a copy, so later changes to that list show
		// in this contract; a null argument leaves the property null.
		CredentialFormats = formats;
	}

	/// <summary>
	/// Public Constructor with single format
	/// </summary>
	public AddWiegandFormatsContract( WiegandFormatPointRecord format ) : this()
	{
		CredentialFormats.Add( format );
	}

	public static AddWiegandFormatsContract Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new AddWiegandFormatsContract();
		}
		try
		{
			// A literal null document yields an empty contract, and malformed JSON is swallowed by
			// the catch below.
			return JsonSerializer.Deserialize( json, WiegandFormatListJsonContext.Default.AddWiegandFormatsContract ) ?? new AddWiegandFormatsContract();
		} catch { }

		return new AddWiegandFormatsContract();
	}

	public static string Serialize( AddWiegandFormatsContract data ) => JsonSerializer.Serialize( data, WiegandFormatListJsonContext.Default.AddWiegandFormatsContract );
}
