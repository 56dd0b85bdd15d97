/*
 * Override request pairing one status and value with a list of point ids, with JSON conversion
 * that falls back to an empty override on any failure.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class PointOverride
{
	public int Status { get; set; }
	public int Value { get; set; }
	public List<int> PointIds { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public PointOverride()
	{
		Status = 0;
		Value = 0;
		PointIds = new List<int>();
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public PointOverride( int pointId ) : this()
	{
		// Chaining to the parameterless constructor first ensures the list exists before the id is
		// added.
		PointIds.Add( pointId );
	}

	/// <summary>
	/// Used to set the status and value
	/// </summary>
	public void SetValues( int status, int value )
	{
		Status = status;
		Value = value;
	}

	public static PointOverride Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new PointOverride();
		}
		try
		{
			// Invalid JSON or a literal null document yields the default: zero status, zero value
			// and no points.
			return JsonSerializer.Deserialize( json, PointOverrideJsonContext.Default.PointOverride ) ?? new PointOverride();
		} catch { }

		return new PointOverride();
	}

	public static string Serialize( PointOverride data ) => JsonSerializer.Serialize( data, PointOverrideJsonContext.Default.PointOverride );
}
