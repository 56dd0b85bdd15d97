/*
 * Wraps a MessageTransactor built on a network stream so that callers trade Message objects
 * instead of strings. Raw bytes become text through Encoding.Default, the transactor carries the
 * exchange, and a usable reply is encoded back the same way. Init creates the real logger and
 * initializes the transactor; until it runs, logging goes to a NullLogger.
 */
namespace RENLABEX.WebInterface.TCP
{
    public class TransactionMessenger : Common.Library.CommonBase
    {
        readonly MessageTransactor _messageTransactor;
        readonly RENLABEX.EntityLayer.Gizmo _gizmo;
        /// <summary>
        /// Never null: the constructor sets a NullLogger and Init only replaces it with a created
        /// logger, so the null-forgiving uses below hold.
        /// </summary>
        Microsoft.Extensions.Logging.ILogger<TransactionMessenger>? _logger;
        public TransactionMessenger(System.Net.Sockets.NetworkStream stream, RENLABEX.EntityLayer.Gizmo gizmo) : base()
        {
            this._messageTransactor = new MessageTransactor(stream, gizmo);
            this._gizmo = gizmo;
            this._logger = new Microsoft.Extensions.Logging.Abstractions.NullLogger<TransactionMessenger>();
        }

        /// <inheritdoc/>
        public override void Init(bool setObjects)
        {
            // Runs once, and only when setObjects is true; a LoggerFactory assigned to Global
            // after this point is not picked up.
            if (setObjects && !this._initialized)
            {
                this._initialized = true;
                this._messageTransactor.Init(setObjects);
                if (Common.Library.Global.LoggerFactory != null)
                {
                    this._logger = Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<TransactionMessenger>(Common.Library.Global.LoggerFactory);
                }
            }
        }

        public async System.Threading.Tasks.Task<RENLABEX.EntityLayer.TCP.Message> TransactMessageAsync(RENLABEX.EntityLayer.TCP.Message message)
        {
            string currentMethod = nameof(this.TransactMessageAsync);
            string formattedMessage = FormatMessage(message);
            if (Common.Library.Global.FullLogging)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(this._logger!, ("ⓜ{CurrentMethod}ⓜ" +
                                    "₀🅼{Message}🅼🅳{Device}🅳"), currentMethod, "Message: " + formattedMessage.TrimEnd('\0', '\r'), this._gizmo);
            }

            // The reply is kept untrimmed, so trailing NUL or carriage-return characters removed
            // for the log lines remain in the parsed result.
            string response = await this._messageTransactor.TransactMessageAsync(
                                                    formattedMessage, 5000);
            if (Common.Library.Global.FullLogging)
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogDebug(this._logger!, ("ⓜ{CurrentMethod}ⓜ" +
                                    "₀🅼{Message}🅼🅳{Device}🅳"), currentMethod, "Response: " + response.TrimEnd('\0', '\r'), this._gizmo);
            }

            // An empty reply and one starting with ERROR both yield a freshly constructed Message,
            // so callers cannot tell them apart.
            if (!string.IsNullOrEmpty(response))
            {
                if (response.StartsWith("ERROR"))
                {
                    Microsoft.Extensions.Logging.LoggerExtensions.LogError(this._logger!, ("ⓜ{CurrentMethod}ⓜ" +
                                    "₀🅼{Message}🅼🅳{Device}🅳"), currentMethod, "Response Message: " + response.TrimEnd('\0', '\r'), this._gizmo);
                    return new RENLABEX.EntityLayer.TCP.Message();
                }
            }
            else
            {
                Microsoft.Extensions.Logging.LoggerExtensions.LogInformation(this._logger!, ("ⓜ{CurrentMethod}ⓜ" +
                                "₀🅼{Message}🅼🅳{Device}🅳"), currentMethod, "Message did not receive a response, returning blank message object", this._gizmo);
                return new RENLABEX.EntityLayer.TCP.Message();
            }

            return ParseMessage(response);
        }

        /// <summary>
        /// Unlike Init, this only clears the transactor's reader; the logger and the initialized
        /// flag stay as they are.
        /// </summary>
        public void Initialize()
        {
            this._messageTransactor.ClearReader();
        }

        static string FormatMessage(RENLABEX.EntityLayer.TCP.Message message)
        {
            return System.Text.Encoding.Default.GetString(message.RawBytes);
        }

        static RENLABEX.EntityLayer.TCP.Message ParseMessage(string message)
        {
            RENLABEX.EntityLayer.TCP.Message response = new();

            if (!string.IsNullOrEmpty(message))
            {
                response.RawBytes = System.Text.Encoding.Default.GetBytes(message);
            }

            return response;
        }
    }
}
