/*
 * Request body for a privilege: schedule ids, a description, and a 64-bit floor mask that JSON
 * carries only as eight bytes.
 */
using Connect.Library;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.RequestContracts.Models;

public sealed class PrivilegeContract
{
	public List<int> ScheduleIds { get; set; }
	/// <summary>
	/// Held as one number for code use and kept out of JSON; FloorMask carries it on the wire
	/// instead.
	/// </summary>
	[JsonIgnore]
	public ulong FloorPrivilegeMask { get; set; }

	public List<byte> FloorMask
	{
		get
		{
			var result = new List<byte>(8);
			CollectionsMarshal.SetCount( result, 8 );  // Single allocation
			var span = CollectionsMarshal.AsSpan( result );

			span[0] = 0;
			span[1] = 0;
			span[2] = 0;
			span[3] = 0;
			span[4] = 0;
			span[5] = 0;
			span[6] = 0;
			span[7] = 0;

			for( int i = 0; i < 8; i++ )
			{
				// Takes byte i counting from the low end, so a mask of 0x0102 gives [2, 1, 0, 0,
				// 0, 0, 0, 0].
				byte value = (byte)( ( FloorPrivilegeMask >> ( i * 8 ) ) & 0xFF );
				result[i] = value;
			}

			return result;
		}
	}

	public string Description { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public PrivilegeContract()
	{
		ScheduleIds = new List<int>();
		FloorPrivilegeMask = 0;
		Description = string.Empty;
	}
}
