/*
 * Reads whatever bytes a shared NetworkStream already holds for one device and returns them as a
 * string. ReadMessage polls DataAvailable every 10 ms until data appears or the timeout runs out.
 * It then drains the buffered bytes while holding a per-instance mutex. Logging goes to a null
 * logger until Init(true) swaps in one from Global.LoggerFactory.
 */
using Connect.Library;
using Connect.Models.Entities;
using Microsoft.Extensions.Logging;
using System.Net.Sockets;
using System.Text;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Connect.Comms.TCP;

public class MessageReader(NetworkStream stream, Gizmo gizmo) : CommonBase
{
    private NetworkStream _stream = stream;
    /// <summary>
    /// A Mutex must be released by the thread that took it. ReadMessage never awaits, so WaitOne
    /// and ReleaseMutex run on the same thread.
    /// </summary>
    private readonly Mutex streamLock = new();
    private ILogger<MessageReader> _logger = new Microsoft.Extensions.Logging.Abstractions.NullLogger<MessageReader>();
    private readonly Gizmo _gizmo = gizmo;
    private const int DEFAULT_TIMEOUT = 5000; // 5 seconds

    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        if (setObjects && !_initialized)
        {
            _initialized = true;
            if (Global.LoggerFactory != null) _logger = Global.LoggerFactory.CreateLogger<MessageReader>();
        }
    }

    /// <summary>
    /// The timeout is in milliseconds and is counted in 10 ms sleeps. A value of 100 allows at most
    /// 10 polls, and 0 allows a single 10 ms poll. A negative value never times out, so the loop
    /// spins until data arrives.
    /// </summary>
    public string ReadMessage(int timeout)
    {
        var currentMethod = nameof(ReadMessage);
        streamLock.WaitOne();
        var msg = string.Empty;
        int pollInterval = 10;
        try
        {
            // Wait for data to become available, respecting the timeout.
            int waited = 0;

            while (!_stream.DataAvailable)
            {
                if (timeout >= 0)
                {
                    Thread.Sleep(pollInterval);
                    waited += pollInterval;
                    if (waited >= timeout)
                    {
                        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                            $"Read timed out waiting for data ({timeout}ms)", _gizmo);
                        break;
                    }
                }
            }

            if (_stream.DataAvailable)
            {
                var buffer = new byte[256];
                using var received = new MemoryStream();
                // Only bytes already buffered are read, in 256-byte chunks; bytes that arrive
                // after DataAvailable turns false stay for the next call.
                while (_stream.DataAvailable)
                {
                    var count = _stream.Read(buffer, 0, buffer.Length);
                    if (count <= 0) break;
                    received.Write(buffer, 0, count);
                }
                // Encoding.Default is UTF-8 on .NET Core and later, the same encoding
                // MessageWriter uses for outgoing text.
                msg = Encoding.Default.GetString(received.ToArray());
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                    $"Read {received.Length} bytes from stream", _gizmo);
            }
        }
        finally
        {
            streamLock.ReleaseMutex();
        }

        if (!string.IsNullOrEmpty(msg))
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                msg.TrimEnd('\0', '\r'), _gizmo);
        else
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "No message was available to read", _gizmo);

        return msg;
    }

    public string ReadMessage()
    {
        return ReadMessage(DEFAULT_TIMEOUT);
    }
}
