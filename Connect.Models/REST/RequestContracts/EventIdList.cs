/*
 * Request body listing event identifiers, with JSON conversion through a source-generated context
 * that yields an empty list for empty, null or invalid input.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Library;
using Connect.Models.JSONContext;

namespace Connect.Models.REST.RequestContracts;

public sealed class EventIdList
{
	public List<int> EventIds { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public EventIdList()
	{
		EventIds = new List<int>();
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public EventIdList( List<int> eventIds )
	{
		// Keeps the passed list instead of copying it.
		EventIds = eventIds;
	}

	public static EventIdList Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new EventIdList();
		}
		try
		{
			// Any parse failure is caught and falls through to the empty result below.
			return JsonSerializer.Deserialize( json, EventIdListJsonContext.Default.EventIdList ) ?? new EventIdList();
		} catch { }

		return new EventIdList();
	}

	public static string Serialize( EventIdList data ) => JsonSerializer.Serialize( data, EventIdListJsonContext.Default.EventIdList );
}
