/*
 * Error text for command responses; the exception constructor keeps ex.ToString(), so the type and
 * stack trace are included.
 */
namespace RENLABEX.EntityLayer.REST.Response;

public class CmdResponseErrorMsg
{
    public CmdResponseErrorMsg() { Message = string.Empty; }

    public CmdResponseErrorMsg(string message) { Message = message; }

    public CmdResponseErrorMsg(Exception ex) { Message = ex.ToString(); }

    public string Message { get; set; }

    public override string ToString() => Message;
}
