/*
 * Pairs a writer and a reader on the same stream so that a command can be sent and its reply read
 * back in one call.
 */
using Connect.Library;
using Connect.Models.Entities;
using System.Net.Sockets;

namespace Connect.Comms.TCP;

public class MessageTransactor : CommonBase
{
    private readonly MessageWriter _writer;
    private readonly MessageReader _reader;

    public MessageTransactor(NetworkStream stream, Gizmo gizmo)
    {
        _writer = new MessageWriter(stream, gizmo);
        _reader = new MessageReader(stream, gizmo);
    }

    public override void Init(bool setObjects)
    {
        if (setObjects && !_initialized)
        {
            _initialized = true;
            _writer.Init(setObjects);
            _reader.Init(setObjects);
        }
    }

    public void ClearReader()
    {
        lock (this)
        {
            // Reads with a 100 ms timeout and discards the result, draining stale bytes left on
            // the stream.
            _reader.ReadMessage(100);
        }
    }

    /// <summary>
    ///     Method to write a command to the controller and return a response
    /// </summary>
    /// <param name="message">Message</param>
    /// <returns>Message response</returns>
    public async Task<string> TransactMessageAsync(string message)
    {
        // A timeout of 0 makes the reader give up after a single 10 ms poll.
        return await TransactMessageAsync(message, 0);
    }

    public async Task<string> TransactMessageAsync(string message, int timeout)
    {
        await _writer.WriteMessageAsync(message);
        return _reader.ReadMessage(timeout);
    }
}
