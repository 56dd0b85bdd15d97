/*
 * Sends a command to a device and turns the reply into a CommandResponse, choosing raw TCP on port
 * 18777 or an HTTP GET by gizmo.IsPlus. On the TCP path, SendAsync opens a fresh TcpClient per
 * command, runs one exchange through TransactionMessenger, closes the connection and checks the
 * reply. On the HTTP path, SendHTTPAsync builds a query URL and TryGetCommandAsync sends it with
 * the password for the gizmo's connection state, retrying once as Basic on an unauthorized reply.
 * ProcessOutput then extracts the DATA element from the XML body. Completed calls are timed and
 * recorded on the gizmo as DeviceData, and failures come back as unsuccessful responses.
 */
using System.Diagnostics;
using Common.Library;
using RENLABEX.WebInterface.Interfaces;
using RENLABEX.WebInterface.TCP;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.TCP;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using static RENLABEX.EntityLayer.Enums.ConnectionType;
using DeviceData = RENLABEX.EntityLayer.Entities.DeviceData;
using Message = RENLABEX.EntityLayer.TCP.Message;

namespace RENLABEX.WebInterface;

public class TCPCommander : CommandBase, ITCPCommander
{
    private ILogger<TCPCommander>? _logger;
    private HttpClient _httpClient;

    /// <summary>
    /// Relative page name appended to the device base URL in TryGetCommandAsync.
    /// </summary>
    private const string interpretterURL = "CMD.HTM";

    /// <summary>
    /// Send a query command
    /// </summary>
    /// <param name="gizmo">Gizmo under test</param>
    /// <returns></returns>
    public async Task<CommandResponse> QueryAsync(Gizmo gizmo)
    {
        var currentMethod = "QueryAsync";
        // The payload is 18777, the same number SendAsync uses as its TCP port, passed through
        // IntToHexString. Plus devices send "00" instead.
        var data = IntToHexString(6, 18777);

        if (gizmo.IsPlus)
        {
            data = "00";
        }

        if (Global.FullLogging)
        {
            _logger?.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, data);
        }

        return await SendAsync("QRY", data, gizmo);
    }

    /// <summary>
    /// Send a command typically using port 18777
    /// </summary>
    /// <param name="command"></param>
    /// <param name="gizmo"></param>
    /// <returns></returns>
    public async Task<CommandResponse> SendAsync(string command, Gizmo gizmo)
    {
        // Commands without a payload send an empty data string.
        return await SendAsync(command, string.Empty, gizmo);
    }

    /// <summary>
    /// Send a command typically using port 18777
    /// </summary>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <param name="gizmo"></param>
    /// <returns></returns>
    public async Task<CommandResponse> SendAsync(string command, string data, Gizmo gizmo)
    {
        var raw = string.Empty;
        var currentMethod = "SendAsync";
        if (Global.FullLogging)
        {
            _logger?.LogInformation(
                "ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹🅳{Device}🅳", currentMethod,
                command, data, gizmo
            );
        }

        try
        {
            // Plus devices never touch the socket code below; the whole exchange is HTTP.
            if (gizmo.IsPlus)
            {
                return await SendHTTPAsync(command, data, gizmo);
            }

            // measure time
            var stopwatch = Stopwatch.StartNew();
            // A new client per command, with send and receive timeouts set by GetClient.
            using (var client = GetClient(gizmo))
            {
                var address = gizmo.IPAddress;
                _logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Connecting to {address}:18777");

                // A refused or timed-out connection throws SocketException, which the first catch
                // turns into gizmo.ErrorMessage.
                client.Connect(address, 18777);

                using (var stream = client.GetStream())
                {
                    var msg = "Stream is " + (stream == null ? "NOT Connected" : "Connected");
                    _logger?.LogDebug(
                        "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, msg,
                        gizmo);

                    if (stream == null)
                    {
                        throw new NullReferenceException(nameof(stream));
                    }

                    using (var tm = new TransactionMessenger(stream, gizmo))
                    {
                        tm.Init(true);
                        var cm = new Message(command, data);
                        var rm = await tm.TransactMessageAsync(cm);

                        // close for the next command
                        stream.Close();
                        client.Close();
                        stopwatch.Stop();

                        raw = Encoding.Default.GetString(rm.RawBytes);
                        _logger?.LogDebug(
                            "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                            "Received string", raw.TrimEnd('\0', '\r'));

                        // keep a log
                        gizmo.Add(new DeviceData(command, data, raw.TrimEnd('\0', '\r'), DICategory.Information)
                        {
                            CallDuration = stopwatch.Elapsed
                        });

                        if (string.IsNullOrEmpty(raw))
                        {
                            _logger?.LogWarning(
                                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                                $"Results from \"{command}\" was empty");
                            return new CommandResponse(false, raw);
                        }

                        // Any reply without a space counts as malformed. For example, a reply of
                        // "ERR" returns success false with the raw text in both string fields.
                        if (!raw.Contains(' '))
                        {
                            _logger?.LogWarning(
                                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                                $"Results from \"{command}\" was improperly formatted", raw);
                            return new CommandResponse(false, raw, raw);
                        }
                        // Data and Command come from the Message that TransactionMessenger parsed,
                        // not from raw.
                        return new CommandResponse(true, rm.Data, raw, rm.Command);
                    }
                }
            }
        }
        catch (SocketException ex)
        {
            // A timeout gets the display string; any other socket error keeps the exception text.
            // Either way it is copied into the returned response.
            if (ex.SocketErrorCode == SocketError.TimedOut)
            {
                gizmo.ErrorMessage = DisplayStrings.ConnectionTimedOut;
            }
            else
            {
                gizmo.ErrorMessage = ex.Message;
            }

            // The flag chooses between logging the full exception and logging only its message.
            if (Global.DetailedExceptionLogging)
            {
                _logger?.LogError(
                    ex,
                    "ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴",
                    currentMethod, gizmo);
            }
            else
            {
                _logger?.LogError(
                    "ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴{ex}🅴",
                    currentMethod, gizmo, ex.Message);
            }

            return new CommandResponse(false, string.Empty)
            {
                ErrorMessage = gizmo.ErrorMessage
            };
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, gizmo, ex);

            return new CommandResponse(false, string.Empty)
            {
                ErrorMessage = ex.Message
            };
        }
    }

    private async Task<CommandResponse> SendHTTPAsync(string command, string data, Gizmo gizmo)
    {
        var currentMethod = "SendHTTPAsync";

        if (Global.FullLogging)
        {
            _logger?.LogInformation(
                "ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod,
                command, data
            );
        }

        var url = string.Empty;

        var result = new CommandResponse();

        try
        {
            var stopwatch = Stopwatch.StartNew();
            // The URL is relative here; TryGetCommandAsync adds the scheme and device address.
            url = AssembleHttpRequest(command, data);
            // gizmo.State selects both the protocol and the password used for the request.
            result = await TryGetCommandAsync(url, gizmo.State, gizmo);
            stopwatch.Stop();

            // Stores the extracted Data with trailing '\0' and '\r' trimmed, alongside the raw
            // body and HTTP status.
            gizmo.Add(new DeviceData(command, data, result.Data.TrimEnd('\0', '\r'),
                DICategory.Information)
            {
                RawResponse = result.RawResponse,
                HTTPStatus = result.StatusCode,
                CallDuration = stopwatch.Elapsed
            });
            return result;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, gizmo, ex);
            // url is still empty if the failure happened before AssembleHttpRequest returned.
            _logger?.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, url);
            return new CommandResponse(false, string.Empty)
            {
                ErrorMessage = ex.Message
            };
        }
    }

    /// <summary>
    /// Types of commands
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    protected static string EncryptData(string cmd, string data)
    {
        // Treat MACADDR different than the other commands
        return !string.Equals(data, ".MACADDR")
            ? "01+0000+FFFF+" + cmd + "+" + data
            : "01+0000+FFFF+" + data;
    }

    /// <summary>
    /// Assemble the http get request (we need to enclude the key since we added the timestamp in the pass so that
    /// the devices do not fail the request immediately by supplying an empty pass string).
    /// </summary>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    protected static string AssembleHttpRequest(string command, string data)
    {
        // Example: command "QRY" with data "00" gives
        // "CMD.HTM?CMD=QRY&PKG=01+0000+FFFF+QRY+00&KEY=" followed by the hex of the current ticks.
        // Data ".MACADDR" leaves the command out of PKG, and KEY differs on every call.
        return $"{interpretterURL}?CMD={command}&PKG={EncryptData(command, data)}&KEY={IntToHexString(8, DateTime.Now.Ticks)}";
    }

    private static TcpClient GetClient(Gizmo gizmo)
    {
        // The default is 5000 ms; an OverrideTimeout of zero or below keeps it.
        var timeout = 5000;
        var overrideTimeout = gizmo.OverrideTimeout;

        if (overrideTimeout > 0)
        {
            timeout = overrideTimeout;
        }

        return new TcpClient
        {
            SendTimeout = timeout,
            ReceiveTimeout = timeout
        };
    }

    private string GetXmlResponse(string response, string nodeName, Gizmo gizmo)
    {
        var currentMethod = nameof(GetXmlResponse);
        if (Global.FullLogging)
        {
            _logger?.LogInformation(
                "ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod,
                response, nodeName
            );
        }

        try
        {
            // Empty input or an empty node name passes the response through unchanged.
            if (string.IsNullOrEmpty(response) || string.IsNullOrEmpty(nodeName))
            {
                return response;
            }

            // An HTML page means the responder is not a device; the gizmo is flagged, which
            // ProcessOutput checks right after this call.
            if (response.Contains("<html", StringComparison.OrdinalIgnoreCase))
            {
                // Not a Device
                gizmo.IsADevice = false;
                return string.Empty;
            }

            // A null XmlResolver stops LoadXml from fetching external entities or DTDs.
            var xmlDoc = new XmlDocument { XmlResolver = null };

            xmlDoc.LoadXml(response);
            var nodeList = xmlDoc.GetElementsByTagName(nodeName);

            if (nodeList == null && nodeList is { Count: 0 })
            {
                return string.Empty;
            }

            // Takes the first element with that tag name and trims its text; when there is no such
            // element, the result is empty.
            var node = nodeList?[0];
            return node == null ? string.Empty : node.InnerText.Trim();
        }
        catch (Exception ex)
        {
            // Unparsable XML yields an empty string, not an exception.
            LogException(_logger, currentMethod, ex);
            return string.Empty;
        }
    }

    private async Task<CommandResponse> ProcessOutput(HttpResponseMessage response, Gizmo gizmo)
    {
        var results = string.Empty;

        var currentMethod = nameof(ProcessOutput);
        if (Global.FullLogging)
        {
            _logger?.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        }

        try
        {
            // Starts as the real HTTP status and may be replaced by 422 below.
            var statusCode = (int)response.StatusCode;
            // Retrieve the response content as a string if possible
            results = await response.Content.ReadAsStringAsync();

            // An HTML body marks the gizmo as not a device and reports 422.
            if (results.Contains("<html", StringComparison.OrdinalIgnoreCase))
            {
                // not a device
                gizmo.IsADevice = false;
                statusCode = (int)HttpStatusCode.UnprocessableEntity;
            }

            // For a non-device, the auth and XML steps are skipped, so the method still returns
            // success true with status 422 and the raw HTML; callers have to check StatusCode or
            // IsADevice.
            if (gizmo.IsADevice)
            {
                // Data set to DisplayStrings.Unauthorized is what TryGetCommandAsync compares
                // against to retry with Basic. Without a serial number, a 401 falls through to XML
                // parsing instead.
                if (response.StatusCode == HttpStatusCode.Unauthorized &&
                    !string.IsNullOrEmpty(gizmo.SerialNumber))
                {
                    return new CommandResponse(false, DisplayStrings.Unauthorized, results, statusCode);
                }

                if (string.IsNullOrEmpty(results))
                {
                    return new CommandResponse(false, results, results);
                }

                // GetXmlResponse can clear IsADevice, so the status is re-evaluated after it.
                results = GetXmlResponse(results, "DATA", gizmo);
                // refresh status
                if (!gizmo.IsADevice)
                {
                    statusCode = (int)HttpStatusCode.UnprocessableEntity;
                }
            }

            // The extracted text is re-encoded as UTF-8 so that Message can split it into Command
            // and Data.
            var m = new Message
            {
                RawBytes = Encoding.UTF8.GetBytes(results)
            };

            return new CommandResponse(true, m.Data, results, m.Command)
            {
                StatusCode = statusCode
            };
        }
        catch (Exception ex)
        {
            results ??= string.Empty;
            LogException(_logger, currentMethod, gizmo, ex);
            _logger?.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, results);

            return new CommandResponse(false, results, results)
            {
                ErrorMessage = ex.Message
            };
        }
    }

    private async Task<CommandResponse> TryGetCommandAsync(string url, ConnectionType state, Gizmo gizmo)
    {
        var currentMethod = nameof(TryGetCommandAsync);
        _logger?.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹🅳{Device}🅳", currentMethod, url, state, gizmo);

        var cmdResponse = new CommandResponse();

        var protocol = DeviceProtocol(state);
        var deviceBaseUrl = new Uri($"{protocol}://{gizmo.IPAddress}").ToString();
        var fullUrl = deviceBaseUrl + url;

        try
        {
            _logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Url", url);

            var request = CreateRequest(fullUrl, gizmo.GetPassword(state));

            // After 5 seconds the send is cancelled, and the resulting TaskCanceledException lands
            // in the general catch below.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            using var response = await _httpClient.SendAsync(request, cts.Token);
            cmdResponse = await ProcessOutput(response, gizmo);

            // This section of code will check the response content and when it finds "Unauthorized" switch to
            // the alternate password and try again before trying to write a command and failing.
            if (state == ConnectionType.Default &&
                cmdResponse.Data == DisplayStrings.Unauthorized)
            {
                // Retry with Basic connection mode.
                cmdResponse = await TryGetCommandAsync(url, Basic, gizmo);
            }

            return cmdResponse;
        }
        catch (HttpRequestException ex)
        {
            // cmdResponse is still the empty default when the send itself failed, so only
            // ErrorMessage carries information.
            gizmo.ErrorMessage = ex.Message;
            LogException(_logger, currentMethod, gizmo, ex);
            cmdResponse.ErrorMessage = ex.Message;

            return cmdResponse;
        }
        catch (Exception ex)
        {
            gizmo.ErrorMessage = ex.Message;
            LogException(_logger, currentMethod, gizmo, ex);
            cmdResponse.ErrorMessage = ex.Message;

            return cmdResponse;
        }
    }
}
