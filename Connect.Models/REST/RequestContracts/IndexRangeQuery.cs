using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class IndexRangeQuery
{
	public int StartIndex { get; set; }
	public int NumRecords { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public IndexRangeQuery()
	{
		StartIndex = 0;
		// Same as IndexRangeQuery(0): one record starting at index zero.
		NumRecords = 1;
	}

	/// <summary>
	/// Public constructor to query a list of indexes
	/// </summary>
	/// <param name="startIndex">Starting index</param>
	/// <param name="numRecords">Number of indexes to get</param>
	public IndexRangeQuery( int startIndex, int numRecords )
	{
		// No range check, so negative or zero values pass through as given.
		StartIndex = startIndex;
		NumRecords = numRecords;
	}

	/// <summary>
	/// Public constructor to query a single index
	/// </summary>
	public IndexRangeQuery( int startIndex ) : this( startIndex, 1 )
	{

	}

	/// <summary>
	/// Empty input, a JSON null, and any deserialization exception all yield the default query
	/// (start 0, one record). This method never throws.
	/// </summary>
	public static IndexRangeQuery Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new IndexRangeQuery();
		}
		try
		{
			return JsonSerializer.Deserialize( json, IndexRangeQueryJsonContext.Default.IndexRangeQuery ) ?? new IndexRangeQuery();
		} catch { }

		return new IndexRangeQuery();
	}

	public static string Serialize( IndexRangeQuery data ) => JsonSerializer.Serialize( data, IndexRangeQueryJsonContext.Default.IndexRangeQuery );
}
