/*
 * Placeholder-body response that also carries an integer FileSize.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class DownloadResponse : BodyResponse
{
    public int FileSize { get; set; }

}
