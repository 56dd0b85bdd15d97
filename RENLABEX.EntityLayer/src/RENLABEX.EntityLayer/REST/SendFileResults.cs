/*
 * Outcome of sending a file to a controller. Its flags tell the caller whether the send worked,
 * was refused as unauthorized, or needs a reflash, a certificate refresh or a default
 * configuration load.
 */
namespace RENLABEX.EntityLayer.REST;

public class SendFileResults
{

    public SendFileResults()
    {

    }
    public SendFileResults(bool success, bool unauthorized)
    {
        Success = success;
        Unauthorized = unauthorized;
    }

    /// <summary>
    /// The refreshNeeded argument sets RefreshCertNeeded.
    /// </summary>
    public SendFileResults(bool success, bool reflashNeeded, bool loadDefaultConfig, bool refreshNeeded, bool unauthorized) : this(success, unauthorized)
    {

        ReflashNeeded = reflashNeeded;
        LoadDefaultConfig = loadDefaultConfig;
        RefreshCertNeeded = refreshNeeded;
    }

    public bool Success { get; set; }
    public bool ReflashNeeded { get; set; }

    public bool RefreshCertNeeded { get; set; }

    public bool LoadDefaultConfig { get; set; }

    public bool Unauthorized { get; set; }

    /// <summary>
    /// Unauthorized is not included in this text.
    /// </summary>
    public override string ToString() =>
        $"Success: {Success}, ReflashNeeded: {ReflashNeeded}, RefreshCertNeeded: {RefreshCertNeeded}, LoadDefaultConfig: {LoadDefaultConfig}";
}
