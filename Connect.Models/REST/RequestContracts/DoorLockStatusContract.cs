/*
 * Request body carrying a door lock status as text, built from a raw string or a LockState value,
 * with JSON conversion that returns an empty status instead of throwing.
 */
using Connect.Library;
using Connect.Models.Enums;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class DoorLockStatusContract
{
	public string Status { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public DoorLockStatusContract()
	{
		Status = string.Empty;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public DoorLockStatusContract( string status )
	{
		Status = status;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public DoorLockStatusContract( LockState lockState )
	{
		// The text is the enum member's name in lower case, so renaming a member changes what is
		// sent; a value with no named member becomes its number as text.
		Status = lockState.ToString().ToLower();
	}

	public static DoorLockStatusContract Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new DoorLockStatusContract();
		}
		try
		{
			return JsonSerializer.Deserialize( json, DoorLockStatusContractJsonContext.Default.DoorLockStatusContract ) ?? new DoorLockStatusContract();
		} catch { }

		return new DoorLockStatusContract();
	}

	public static string Serialize( DoorLockStatusContract data ) => JsonSerializer.Serialize( data, DoorLockStatusContractJsonContext.Default.DoorLockStatusContract );
}
