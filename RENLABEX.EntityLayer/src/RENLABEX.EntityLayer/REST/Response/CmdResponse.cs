using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Response;

/// <summary>
///     Represents a standard response from the controller.
/// </summary>
public class CmdResponse
{
    /// <summary>
    ///     A CmdResponse is a command response from the controller.  Typically it indicates success, and
    ///     has redundant information about the command and body.
    /// </summary>
    public CmdResponse()
    {
        // Defaults to failure, so an empty or unparsed reply never reads as success.
        Success = false;
        Command = string.Empty;
        // RESTResponse fills Raw with the unparsed text when parsing fails. Success maps to the
        // JSON name "result" and Command maps to "cmd".
        Raw = string.Empty;
    }

    // Constructor for error responses
    public CmdResponse(bool success, CmdResponseErrorMsg errors) : this() { Success = success; Errors = errors; }

    // Constructor for generic error responses
    public CmdResponse(bool success, string error) : this() { Success = success; Errors = new CmdResponseErrorMsg(error); }

    /// <summary>
    ///     Indicates whether the request was successful.
    /// </summary>
    [JsonPropertyName("result")]
    public bool Success { get; set; }

    /// <summary>
    ///     Error details if the request failed.
    /// </summary>
    public CmdResponseErrorMsg? Errors { get; set; }

    /// <summary>
    ///     The Command that was processed.
    /// </summary>
    [JsonPropertyName("cmd")]
    public string Command { get; set; } = "";

    /// <summary>
    /// The raw response body content.
    /// </summary>
    public string Raw { get; set; } = "";
}
