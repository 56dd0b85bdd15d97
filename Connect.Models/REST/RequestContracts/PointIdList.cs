/*
 * Request body listing point identifiers, with JSON conversion through a source-generated context
 * that yields an empty list for empty, null or invalid input.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Library;
using Connect.Models.JSONContext;

namespace Connect.Models.REST.RequestContracts;

public sealed class PointIdList
{
	public List<int> PointIds { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public PointIdList()
	{
		PointIds = new List<int>();
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public PointIdList( List<int> pointIds )
	{
		// Keeps the passed list instead of copying it.
		PointIds = pointIds;
	}

	public static PointIdList Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new PointIdList();
		}
		try
		{
			// Any parse failure is caught and falls through to the empty result below.
			return JsonSerializer.Deserialize( json, PointIdListJsonContext.Default.PointIdList ) ?? new PointIdList();
		} catch { }

		return new PointIdList();
	}

	public static string Serialize( PointIdList data ) => JsonSerializer.Serialize( data, PointIdListJsonContext.Default.PointIdList );
}
