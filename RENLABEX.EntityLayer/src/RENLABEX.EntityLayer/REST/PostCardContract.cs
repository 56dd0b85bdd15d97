/*
 * Card post payload holding the site code, card code and source point ID.
 */
namespace RENLABEX.EntityLayer.REST;

public class PostCardContract
{
    public int SiteCode { get; set; }
    public int CardCode { get; set; }

    public int SourcePointId { get; set; }

}
