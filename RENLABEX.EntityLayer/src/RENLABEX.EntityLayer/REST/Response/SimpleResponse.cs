namespace RENLABEX.EntityLayer.REST.Response;

/// <summary>
/// A simple response contract with success status and command name.
/// </summary>
public class SimpleResponse : CmdResponse
{
    /// <summary>
    /// Keeps the CmdResponse defaults: Success false and an empty Command.
    /// </summary>
    public SimpleResponse() { }

    // Constructor for success
    public SimpleResponse(bool result, string command)
    {
        Success = result;
        Command = command;
    }
}
