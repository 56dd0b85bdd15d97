/*
 * Request body for a card read: site code, card code and source point id, all zero by default.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class PostCardContract
{
	public int SiteCode { get; set; }
	public int CardCode { get; set; }
	public int SourcePointId { get; set; }

	public PostCardContract()
	{
		SiteCode = 0;
		CardCode = 0;
		SourcePointId = 0;
	}
}
