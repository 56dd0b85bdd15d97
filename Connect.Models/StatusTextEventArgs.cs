/*
 * Event data carrying one status text message for status handlers.
 */
namespace Connect.Models;

public sealed class StatusTextEventArgs : EventArgs
{
    public StatusTextEventArgs(string message)
    {
        Message = message;
    }

    public string Message { get; }
}
