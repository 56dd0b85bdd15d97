/*
 * Writes string messages to a device's NetworkStream, encoding them with Encoding.Default and
 * serializing writes through a per-instance mutex. Both write methods skip null or empty messages
 * with a warning. They log the message with trailing '\0' and '\r' trimmed and write the whole
 * buffer in one call. Logging goes to a no-op logger until the first Init(true) swaps in one from
 * Global.LoggerFactory.
 */
using System.Net.Sockets;
using System.Text;
using Common.Library;
using RENLABEX.EntityLayer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace RENLABEX.WebInterface.TCP;

public class MessageWriter : CommonBase
{
    /// <summary>
    /// Guards writes through this writer only; the MessageReader on the same stream holds a
    /// different mutex.
    /// </summary>
    private readonly Mutex _streamLock;
    private NetworkStream? _stream;

    private ILogger<MessageWriter> _logger;
    private readonly Gizmo _gizmo;

    /// <summary>
    /// Set up device NetworkWriter
    /// </summary>
    /// <param name="stream"></param>
    /// <param name="gizmo"></param>
    public MessageWriter(NetworkStream stream, Gizmo gizmo)
    {
        _stream = stream;
        _streamLock = new Mutex();
        _logger = new NullLogger<MessageWriter>();
        _gizmo = gizmo;
    }

    /// <summary>
    /// Initialize device specifics
    /// </summary>
    /// <param name="setObjects"></param>
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);

        if (setObjects && !_initialized)
        {
            //  one time init here
            _initialized = true;
            if (Global.LoggerFactory != null)
            {
                _logger = Global.LoggerFactory.CreateLogger<MessageWriter>();
            }
        }
    }

    /// <summary>
    /// Write a message
    /// </summary>
    /// <param name="message"></param>
    public void WriteMessage(string message)
    {
        var currentMethod = "WriteMessage";
        // Checked before taking the mutex, so empty input returns without locking.
        if (string.IsNullOrEmpty(message))
        {
            _logger.LogWarning(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message is null or empty, nothing to write", _gizmo
            );
            return;
        }

        // Mutex ownership is per thread, and the release in finally must run on the thread that
        // waited here.
        _streamLock.WaitOne();
        try
        {
            _logger.LogDebug(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                message.TrimEnd('\0', '\r'), _gizmo
            );

            // The byte encoding has to match how the device side and the readers decode, which
            // here is Encoding.Default as well.
            var writeBuffer = Encoding.Default.GetBytes(message);
            _stream.Write(writeBuffer, 0, writeBuffer.Length);
        }
        finally
        {
            _streamLock.ReleaseMutex();
        }
    }

    // <summary>
    // Write a message
    // </summary>
    // <param name="message"></param>
    public async Task WriteMessageAsync(string message)
    {
        var currentMethod = "WriteMessageAsync";
        if (string.IsNullOrEmpty(message))
        {
            _logger.LogWarning(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message is null or empty, nothing to write", _gizmo
            );
            return;
        }

        // The lock is taken before the null check, so the early return at the null check still
        // releases it through finally.
        _streamLock.WaitOne();
        try
        {
            _logger.LogDebug(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                message.TrimEnd('\0', '\r'), _gizmo
            );

            var writeBuffer = Encoding.Default.GetBytes(message);

            // A null stream is logged as an error and the message is dropped rather than thrown.
            if (_stream == null)
            {
                _logger.LogError(
                    "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                    "Stream is null, cannot write message", _gizmo
                );
                return;
            }

            _stream.Write(writeBuffer, 0, writeBuffer.Length);
        }
        finally
        {
            _streamLock.ReleaseMutex();
        }
    }
}
