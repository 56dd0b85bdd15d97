/*
 * Request body for a database reset holding one card format number, with JSON conversion that
 * returns the default on bad input.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class ResetDatabaseContract
{
	public int Cardformat { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public ResetDatabaseContract()
	{
		Cardformat = 0;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public ResetDatabaseContract( bool isManaged )
	{
		// Managed maps to 0 and unmanaged to 1, so the parameterless default matches the managed
		// case.
		Cardformat = ( isManaged == true ) ? 0 : 1;
	}
	public static ResetDatabaseContract Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new ResetDatabaseContract();
		}
		try
		{
			// Exceptions from parsing are discarded and the default below is returned.
			return JsonSerializer.Deserialize( json, ResetDatabaseContractJsonContext.Default.ResetDatabaseContract ) ?? new ResetDatabaseContract();
		} catch { }

		return new ResetDatabaseContract();
	}

	public static string Serialize( ResetDatabaseContract data ) => JsonSerializer.Serialize( data, ResetDatabaseContractJsonContext.Default.ResetDatabaseContract );
}
