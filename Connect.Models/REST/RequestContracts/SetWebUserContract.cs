/*
 * Web user credentials request holding a user name and password, with JSON conversion through a
 * generated context that yields empty credentials on bad input.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

/// <summary>
/// Left unsealed so other credential requests, such as FTP users, can reuse these fields.
/// </summary>
public class SetWebUserContract
{
	public string Password { get; set; }
	public string User { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public SetWebUserContract()
	{
		User = string.Empty;
		Password = string.Empty;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public SetWebUserContract( string user, string password )
	{
		User = user;
		Password = password;
	}

	public static SetWebUserContract Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new SetWebUserContract();
		}
		try
		{
			// Parse failures are swallowed, returning the empty default below.
			return JsonSerializer.Deserialize( json, SetWebUserContractJsonContext.Default.SetWebUserContract ) ?? new SetWebUserContract();
		} catch { }

		return new SetWebUserContract();
	}

	public static string Serialize( SetWebUserContract data ) => JsonSerializer.Serialize( data, SetWebUserContractJsonContext.Default.SetWebUserContract );
}
