/*
 * Holds response command strings as constants; OKResponse takes both its ResponseCommand and
 * Command from OK.
 */
namespace Connect.Models.TCP;

/// <summary>
/// Sets up the response text
/// </summary>
public sealed class Responses
{
    #region Public Constants
    public const string Confirm = "CNF";
    public const string Data = "DAT";
    public const string Event = "EVT";
    public const string OK = "OK";
    public const string NetworkInfo = "NET";
    public const string Query = "HI!";
    #endregion
}
