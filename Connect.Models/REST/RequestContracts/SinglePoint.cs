/*
 * Request body naming one point id, with JSON conversion that returns point 0 for empty, null or
 * invalid input.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

/// <summary>
/// Left unsealed so response types such as PointStatus can extend it with more fields.
/// </summary>
public class SinglePoint
{
	public int PointId { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public SinglePoint()
	{
		PointId = 0;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public SinglePoint( int pointId )
	{
		PointId = pointId;
	}

	public static SinglePoint Deserialize( string json )
	{
		if( string.IsNullOrEmpty( json ) )
		{
			return new SinglePoint();
		}
		try
		{
			return JsonSerializer.Deserialize( json, SinglePointJsonContext.Default.SinglePoint ) ?? new SinglePoint();
		} catch { }

		return new SinglePoint();
	}

	public static string Serialize( SinglePoint data ) => JsonSerializer.Serialize( data, SinglePointJsonContext.Default.SinglePoint );
}
