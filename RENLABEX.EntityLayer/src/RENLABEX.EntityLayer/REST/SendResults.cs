/*
 * Result of a send. The default constructor describes a skipped send that counts as successful,
 * while the two-argument constructor records an attempted one.
 */
namespace RENLABEX.EntityLayer.REST;

public class SendResults
{

    public SendResults()
    {
        Success = true;
        IsUnauthorized = false;
        Skipped = true;
    }
    public SendResults(bool success, bool isUnauthorized)
    {
        Success = success;
        IsUnauthorized = isUnauthorized;
        Skipped = false;
    }

    public bool Success { get; set; }
    public bool IsUnauthorized { get; set; }

    public bool Skipped { get; set; }

    /// <summary>
    /// Skipped is not printed.
    /// </summary>
    public override string ToString() => $"Success: {Success}, IsUnauthorized: {IsUnauthorized}";
}
