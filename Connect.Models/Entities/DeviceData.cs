/*
 * Holds one device exchange or reading: a name and value pair, a command with body, response, HTTP
 * status and method, or an error. Each constructor first runs the parameterless one, so unset
 * strings are empty, the method is POST and the status is zero. The longer command constructors
 * chain down to the four-argument one. ToString chooses its layout from Category.
 */
using Connect.Library;
using Connect.Models.Enums;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

public sealed class DeviceData : CommonBase
{
    public string Name { get; set; }
    public string Value { get; set; }
    public DateTime TimeStamp { get; set; }
    public string Command { get; set; }
    public string Body { get; set; }
    public string Response { get; set; }
    public string RawResponse { get; set; }
    public string HTTPMethod { get; set; }
    public int HTTPStatus { get; set; }
    public DICategory Category { get; set; }
    public TimeSpan CallDuration { get; set; }
    public string MethodCalled { get; set; }

    [JsonIgnore] public bool HasBody { get => !string.IsNullOrEmpty(Body); }

    public DeviceData()
    {
        Name = string.Empty;
        Value = string.Empty;
        TimeStamp = DateTime.Now;
        Category = DICategory.Property;
        Command = string.Empty;
        Body = string.Empty;
        Response = string.Empty;
        RawResponse = string.Empty;
        HTTPMethod = "POST";
        HTTPStatus = 0;
        CallDuration = TimeSpan.Zero;
        MethodCalled = string.Empty;
    }

    public DeviceData(DICategory category) : this()
    {
        Category = category;
    }

    public DeviceData(string name, string value) : this()
    {
        Name = name;
        Value = value;
        // A name equal to DisplayStrings.Error in any letter case switches the category to Error,
        // so ToString prints the inherited ErrorMessage rather than this value.
        if (string.Equals(name, DisplayStrings.Error, StringComparison.OrdinalIgnoreCase)) Category = DICategory.Error;
    }

    public DeviceData(string name, string value, DICategory category) : this()
    {
        Name = name;
        Value = value;
        Category = category;
    }

    public DeviceData(string command, string body, string response, DICategory category) : this()
    {
        Command = command;
        Body = body;
        // Each comma gains a trailing space, e.g. "a,b,c" is stored as "a, b, c"; RawResponse is
        // left empty.
        Response = response.Replace(",", ", ");
        Category = category;
    }

    public DeviceData(string command, string body, string response, int httpStatus, DICategory category) : this(command, body, response, category)
    {
        HTTPStatus = httpStatus;
    }

    public DeviceData(string command, string body, string response, int httpStatus, string httpMethod, DICategory category) : this(command, body, response, httpStatus, category)
    {
        HTTPMethod = httpMethod;
    }

    public override string ToString()
    {
        if (IsEmpty) return "Empty";
        // TCP shows the status only when nonzero: command GET, empty body, status 0 and response
        // ok give "TCP-GET  | ok", while status 200 gives "TCP-GET  | 200 | ok".
        string formatted = Category switch
        {
            DICategory.TCP => $"{Category}-{Command} {Body} |{(HTTPStatus != 0 ? $" {HTTPStatus} |" : "")} {Response}",
            DICategory.REST => $"{Category}-{HTTPMethod} {Command} {Body} | {HTTPStatus} |" + $" {Response}",
            DICategory.Error => $"{Category}-{ErrorMessage}",
            _ => $"{Category}-{Name}: {Value}",
        };

        return formatted;
    }
}
