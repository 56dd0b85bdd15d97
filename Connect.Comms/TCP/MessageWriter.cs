/*
 * Writes text commands to a shared NetworkStream for one device, in blocking and async forms. Both
 * forms take the same SemaphoreSlim, so writes from this instance do not interleave. A null or
 * empty message is logged as a warning and nothing is written. Init(true) replaces the null logger
 * with one from Global.LoggerFactory.
 */
using Connect.Library;
using Connect.Models.Entities;
using Microsoft.Extensions.Logging;
using System.Net.Sockets;
using System.Text;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Connect.Comms.TCP;

public class MessageWriter(NetworkStream stream, Gizmo gizmo) : CommonBase
{
    private NetworkStream _stream = stream;
    /// <summary>
    /// The async path may resume on another thread after await, and a Mutex must be released by the
    /// thread that took it, so a SemaphoreSlim is used. This lock is separate from MessageReader's,
    /// so reads and writes are not serialized against each other.
    /// </summary>
    private readonly SemaphoreSlim _streamLock = new(1, 1);

    private ILogger<MessageWriter> _logger = new Microsoft.Extensions.Logging.Abstractions.NullLogger<MessageWriter>();
    private readonly Gizmo _gizmo = gizmo;

    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        if (setObjects && !_initialized)
        {
            _initialized = true;
            if (Global.LoggerFactory != null) _logger = Global.LoggerFactory.CreateLogger<MessageWriter>();
        }
    }

    public void WriteMessage(string message)
    {
        var currentMethod = nameof(WriteMessage);
        if (string.IsNullOrEmpty(message))
        {
            _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message is null or empty, nothing to write", _gizmo);
            return;
        }

        _streamLock.Wait();
        try
        {
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                message.TrimEnd('\0', '\r'), _gizmo);
            // The bytes are sent as they are; no terminator or framing is added here.
            var bytes = Encoding.Default.GetBytes(message);
            _stream.Write(bytes, 0, bytes.Length);
        }
        finally
        {
            _streamLock.Release();
        }
    }

    public async Task WriteMessageAsync(string message)
    {
        var currentMethod = nameof(WriteMessageAsync);
        if (string.IsNullOrEmpty(message))
        {
            _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message is null or empty, nothing to write", _gizmo);
            return;
        }

        await _streamLock.WaitAsync();
        try
        {
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                message.TrimEnd('\0', '\r'), _gizmo);
            var bytes = Encoding.Default.GetBytes(message);
            // On a null stream the method logs an error and returns, and the finally block still
            // releases the semaphore.
            if (_stream == null)
            {
                _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                    "Stream is null, cannot write message", _gizmo);
                return;
            }

            await _stream.WriteAsync(bytes, 0, bytes.Length);
        }
        finally
        {
            _streamLock.Release();
        }
    }
}
