using System.Net.Sockets;
using System.Threading.Tasks;
using Common.Library;
using RENLABEX.EntityLayer;
using Microsoft.Extensions.Logging;

namespace RENLABEX.WebInterface.TCP;

/// <summary>
/// Pairs a writer and a reader on the same device stream, so one call sends a message and then
/// collects the reply.
/// </summary>
public class MessageTransactor(NetworkStream stream, Gizmo gizmo) : CommonBase
{
    private readonly MessageWriter _writer = new (stream, gizmo);
    private readonly MessageReader _reader = new (stream, gizmo);

    /// <summary>
    /// Initialize device specifics
    /// </summary>
    /// <param name="setObjects"></param>
    public override void Init(bool setObjects)
    {
        // Initialises the writer and reader once. Later calls do nothing.
        if (setObjects && !_initialized)
        {
            //  one time init here
            _initialized = true;
            _writer.Init(setObjects);
            _reader.Init(setObjects);
        }
    }

    /// <summary>
    /// clears the readn notifications that occur after a write
    /// </summary>
    public void ClearReader()
    {
        // Drains pending data with a 100 ms wait, reading at most 256 bytes, so the next read does
        // not start with leftover notifications.
        lock (this)
        {
            _reader.ReadMessage(100);
        }
    }

    /// <summary>
    /// Read until there is no more data to read
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public async Task<string> TransactMessageAsync(string message)
    {
        // A timeout of 0 makes the reader wait for one 10 ms poll before giving up.
        return await TransactMessageAsync(message, 0);
    }

    /// <summary>
    /// Read until there is no more data to read or timeout
    /// </summary>
    /// <param name="message"></param>
    /// <param name="timeout"></param>
    /// <returns></returns>
    public async Task<string> TransactMessageAsync(string message, int timeout)
    {
        // The write completes before reading starts, so the reply is not polled for until the
        // message has been sent.
        await _writer.WriteMessageAsync(message);
        return _reader.ReadMessage(timeout);
    }
}
