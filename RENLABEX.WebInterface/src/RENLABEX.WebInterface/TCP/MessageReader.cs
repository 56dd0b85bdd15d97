/*
 * Reads whatever bytes a device has sent on a NetworkStream, waiting up to a timeout for data to
 * arrive. ReadMessage polls DataAvailable every 10 ms while holding a per-instance mutex. It then
 * does one read of at most 256 bytes and decodes it with Encoding.Default. The logger starts as a
 * no-op and is replaced by one from Global.LoggerFactory on the first Init(true), so anything
 * logged before Init is discarded.
 */
using System.Net.Sockets;
using System.Text;
using Common.Library;
using RENLABEX.EntityLayer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace RENLABEX.WebInterface.TCP;

public class MessageReader : CommonBase
{
    private NetworkStream? _stream;

    /// <summary>
    /// Serializes reads through this reader only; a MessageWriter on the same stream uses its own
    /// separate mutex.
    /// </summary>
    private readonly Mutex streamLock;

    private ILogger<MessageReader> _logger;
    private readonly Gizmo _gizmo;

    /// <summary>
    /// Milliseconds; used by the parameterless ReadMessage.
    /// </summary>
    private const int DEFAULT_TIMEOUT = 5000;

    /// <summary>
    /// Initialize device NetworkStream
    /// </summary>
    /// <param name="stream"></param>
    /// <param name="gizmo"></param>
    public MessageReader(NetworkStream stream, Gizmo gizmo)
    {
        _stream = stream;
        streamLock = new Mutex();
        _logger = new NullLogger<MessageReader>();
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
                _logger = Global.LoggerFactory.CreateLogger<MessageReader>();
            }
        }
    }

    /// <summary>
    /// Read available characters and return it as a single string.
    /// </summary>
    /// <param name="timeout"></param>
    /// <returns></returns>
    public string ReadMessage(int timeout)
    {
        var currentMethod = "ReadMessage";
        // A Mutex is owned by the acquiring thread, so it has to be released on this same thread;
        // the finally block below does that.
        streamLock.WaitOne();
        var line = string.Empty;
        var sleepTime = 10;

        try
        {
            var elapsedTime = 0;

            while (!_stream.DataAvailable)
            {
                // exit conditions
                if (timeout < 0)
                {
                    continue;
                }

                Thread.Sleep(sleepTime);

                elapsedTime += sleepTime;
                // Example: timeout 100 gives about ten 10 ms sleeps before giving up, and timeout
                // 0 still sleeps once, because elapsedTime becomes 10 before the check.
                if (elapsedTime >= timeout)
                {
                    _logger.LogInformation(
                        "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                        $"Read timed out waiting for data ({timeout}ms)", _gizmo
                    );

                    // no response from the device
                    break;
                }
            }

            // Checked again because the loop may have ended on timeout with nothing to read.
            if (_stream.DataAvailable)
            {
                // One read of at most 256 bytes, so a longer reply is split across calls.
                var response = new byte[256];
                _stream.Read(response, 0, response.Length);
                // The whole buffer is decoded, unused tail included. When fewer than 256 bytes
                // arrived, the string ends in '\0' characters, which is why the logging trims '\0'
                // and '\r'.
                line = Encoding.Default.GetString(response);

                _logger.LogDebug(
                    "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                    $"Read {line.Length} bytes from stream", _gizmo
                );
            }
        }
        finally
        {
            streamLock.ReleaseMutex();
        }

        // The string is empty only when nothing was read before the timeout.
        if (!string.IsNullOrEmpty(line))
        {
            // Remove Null byte character
            _logger.LogDebug(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                line.TrimEnd('\0', '\r'), _gizmo
            );
        }
        else
        {
            _logger.LogInformation(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "No message was available to read", _gizmo
            );
        }

        return line;
    }

    /// <summary>
    /// Read a string expression from the device
    /// </summary>
    /// <returns></returns>
    public string ReadMessage()
    {
        return ReadMessage(DEFAULT_TIMEOUT);
    }
}
