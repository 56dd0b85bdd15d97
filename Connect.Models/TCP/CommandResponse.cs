/*
 * Result of a sent command: success flag, data, raw response, error message, status code and
 * response command name. The constructors chain so that each adds one field to the previous one,
 * starting from empty strings, false and zero.
 */
namespace Connect.Models.TCP;

public sealed class CommandResponse
{
    // Properties
    public bool Success { get; set; }
    public string Data { get; set; }
    public string RawResponse { get; set; }
    public string ErrorMessage { get; set; }
    public int StatusCode { get; set; }
    public string ResponseCommand { get; set; }

    // Constructors
    public CommandResponse() // Default constructor that sets all the values to sane
    {
        Success = false;
        Data = string.Empty;
        RawResponse = string.Empty;
        ErrorMessage = string.Empty;
        StatusCode = 0;
        ResponseCommand = string.Empty;
    }

    public CommandResponse(bool success) : this()
    {
        Success = success;
    }
        
    public CommandResponse(bool success, string data) : this(success)
    {
        Data = data;
    }

    public CommandResponse(bool success, string data, string rawResponse) : this(success, data)
    { 
        RawResponse = rawResponse;
        // A failure built with a raw response defaults to status 400, and successes keep 0;
        // CommandResponse(false) alone leaves the status at 0.
        if (!success)
        {
            StatusCode = 400;
        } 
    }

    public CommandResponse(bool success, string data, string rawResponse, string responseCommand) : this(success, data, rawResponse)
    {
        ResponseCommand = responseCommand;
    }


    public CommandResponse(bool success, string data, string rawResponse, int httpStatusCode) : this(success, data, rawResponse)
    {
        // Replaces the 400 default, so (false, "", "", 503) ends with StatusCode 503.
        StatusCode = httpStatusCode;
    }

    public override string ToString()
    {
        return $"Success: {Success}, StatusCode: {StatusCode}, Data: {Data}, RawResponse: {RawResponse}, ErrorMessage: {ErrorMessage}, ResponseCommand: {ResponseCommand}";
    }
}
