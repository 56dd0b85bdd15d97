/*
 * Sends a Message's RawBytes as text over a MessageTransactor and wraps the reply bytes in a new
 * Message. Each exchange waits up to 5000 ms for a reply. An empty reply, or one starting with
 * "ERROR", produces a blank Message instead of a parsed one. Initialize drains any bytes already
 * waiting on the stream.
 */
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.TCP;
using Microsoft.Extensions.Logging;
using System.Net.Sockets;
using System.Text;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Connect.Comms.TCP;

public class TransactionMessenger : CommonBase
{
    private readonly MessageTransactor _messageTransactor;
    private readonly Gizmo _gizmo;
    /// <summary>
    /// Starts as a null logger; Init(true) replaces it when Global.LoggerFactory is set.
    /// </summary>
    private ILogger<TransactionMessenger> _logger;

    public TransactionMessenger(NetworkStream stream, Gizmo gizmo)
    {
        _messageTransactor = new MessageTransactor(stream, gizmo);
        _gizmo = gizmo;
        _logger = new Microsoft.Extensions.Logging.Abstractions.NullLogger<TransactionMessenger>();
    }

    public override void Init(bool setObjects)
    {
        if (setObjects && !_initialized)
        {
            _initialized = true;
            _messageTransactor.Init(setObjects);
            if (Global.LoggerFactory != null) _logger = Global.LoggerFactory.CreateLogger<TransactionMessenger>();
        }
    }


    /// <summary>
    ///     Send a message and return the response
    /// </summary>
    /// <param name="message">Message</param>
    /// <returns>Response message</returns>
    public async Task<Message> TransactMessageAsync(Message message)
    {
        var currentMethod = nameof(TransactMessageAsync);
        var formattedMessage = FormatMessage(message);
        if (AppSettings.FullLogging)
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message: " + formattedMessage.TrimEnd('\0', '\r'), _gizmo);
        // 5000 ms allows up to 500 polls of 10 ms in MessageReader. A timeout comes back as an
        // empty string, which is handled below.
        var response = await _messageTransactor.TransactMessageAsync(formattedMessage, 5000);
        if (AppSettings.FullLogging)
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Response: " + response.TrimEnd('\0', '\r'), _gizmo);
        if (!string.IsNullOrEmpty(response))
        {
            // An error reply is logged at Error level and is not parsed, so callers get the same
            // blank Message as when no reply arrives.
            if (response.StartsWith("ERROR"))
            {
                _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                    "Response Message: " + response.TrimEnd('\0', '\r'), _gizmo);
                return new Message();
            }
        }
        else
        {
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                "Message did not receive a response, returning blank message object", _gizmo);
            return new Message();
        }

        return ParseMessage(response);
    }

    public void Initialize()
    {
        _messageTransactor.ClearReader();
    }

    /// <summary>
    /// FormatMessage and ParseMessage both use Encoding.Default, so bytes that are valid in that
    /// encoding survive the round trip. Invalid byte sequences are replaced during decoding.
    /// </summary>
    private static string FormatMessage(Message message)
    {
        return Encoding.Default.GetString(message.RawBytes);
    }

    private static Message ParseMessage(string message)
    {
        var msg = new Message();
        if (!string.IsNullOrEmpty(message)) msg.RawBytes = Encoding.Default.GetBytes(message);
        return msg;
    }
}
