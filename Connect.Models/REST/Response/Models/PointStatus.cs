/*
 * Point status response that adds a status byte to the inherited point id; the one-argument
 * constructor leaves the status at zero.
 */
using Connect.Library;
using Connect.Models.REST.RequestContracts;

namespace Connect.Models.REST.Response.Models;

public sealed class PointStatus : SinglePoint
{
	public byte Status { get; set; }

	public PointStatus()
	{
		Status = 0;
	}

	public PointStatus( int pointId ) : base( pointId ) { }

	public PointStatus( int pointId, byte status ) : base( pointId ) { Status = status; }
}
