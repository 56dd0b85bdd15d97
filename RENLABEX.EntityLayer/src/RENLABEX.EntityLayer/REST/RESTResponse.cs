/*
 * Holds the HTTP status and body of a controller REST call, and parses the body into a CmdResponse
 * every time Content is assigned. Success reflects only that parsed response, so a 200 status with
 * a non-JSON body still reports failure.
 */
using RENLABEX.EntityLayer.REST.Response;
using System.Text.Json;

namespace RENLABEX.EntityLayer.REST;

public class RESTResponse
{
    private string _content = string.Empty; // Store raw content unchanged

    public RESTResponse()
    {
        StatusCode = 0;
        // Empty content skips parsing, so Response keeps its default with Success false.
        Content = string.Empty;  // Use property so the content is parsed
    }

    public RESTResponse(EndpointDescriptor endpoint) : this()
    {
        Command = endpoint.Command;
        HTTPMethod = endpoint.HTTPMethod;
    }
    /// <summary>
    /// Command is still empty when Content is parsed here, so a failed parse records an empty
    /// command.
    /// </summary>
    public RESTResponse(int statusCode, string content)
    {
        StatusCode = statusCode;
        Content = content;
    }


    // ✅ Public properties
    public int StatusCode { get; set; }

    public string Content
    {
        get => _content;
        set
        {
            _content = value;
            ParseContent();
        }
    }

    public bool Success => Response.Success;

    public string Command { get; set; } = string.Empty;
    public CmdResponse Response { get; set; } = new();

    /// <summary>
    /// ✅ Sets an error response with a message and defines status code.
    /// </summary>
    public void SetException(string message)
    {
        StatusCode = 500; // Internal Server Error
        Content = message; // This automatically calls ParseContent()
    }

    public override string ToString() => $"Command: {Command}, StatusCode: {StatusCode}, Content: {Content}";

    public string HTTPMethod { get; set; } = string.Empty;

    private void ParseContent()
    {
        if (string.IsNullOrEmpty(Content))
        {
            return; // No content to parse
        }
        // Only the presence of a brace is checked; other malformed text reaches the deserializer
        // and is handled by the catch.
        if (!Content.Contains('{'))
        {
            Response.Success = false;
            Response.Command = Command;
            Response.Raw = Content;
            Response.Errors = new CmdResponseErrorMsg { Message = "Invalid JSON" };
            return; // No valid JSON to parse
        }
        try
        {
            // On success the whole Response is replaced, so Command comes from the body's cmd
            // field and Raw is not filled from Content.
            Response = JsonSerializer.Deserialize<CmdResponse>(Content, Common.Library.Global.SerializationOptions) ?? new CmdResponse();
        }
        catch (JsonException ex)
        {
            Response.Success = false;
            Response.Command = Command;
            Response.Raw = Content;
            Response.Errors = new CmdResponseErrorMsg { Message = ex.Message };
        }
    }

}
