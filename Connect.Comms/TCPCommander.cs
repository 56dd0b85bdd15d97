using Connect.Comms.TCP;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.TCP;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Message = Connect.Models.TCP.Message;

namespace Connect.Comms;

/// <summary>
/// TCP Commands common to Xprinters
/// </summary>
public sealed class TCPCommander : CommsCommandBase, Interfaces.ITCPCommander
{
    readonly ILogger<TCPCommander> _logger;
    readonly HttpClient _httpClient;
    const string InterpreterUrl = "CMD.HTM";

    /// <summary>
    /// Creates the commander; its HttpClient accepts the controller's self-signed certificate
    /// </summary>
    /// <param name="logger">Logger of this class</param>
    /// <param name="handler">Message handler to send through instead of the default one</param>
    public TCPCommander(ILogger<TCPCommander> logger, HttpMessageHandler? handler = null) : base(logger)
    {
        _logger = logger;
        _httpClient = new HttpClient(handler ?? new HttpClientHandler { ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator });
    }

    /// <summary>
    /// QRY command
    /// </summary>
    /// <returns>
    /// For Xprinter: Device's current print status, E.G. Print, Slice, Off
    /// For ClickPLUS: Always returns "00" as a valid response to indicate the connection was successful. ClickPLUS's operational status isn't defined in the API documentation.
    /// </returns>
    public async Task<CommandResponse> QueryAsync(Gizmo gizmo)
    {
        var currentMethod = "QueryAsync";
        var query = IntToHexString(6, 18777);

        // Plus devices take a fixed "00" body; the hex value is sent only to TCP devices.
        if (gizmo.IsPlus)
            query = "00";

        FullLogging_LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, query);
        return await SendAsync("QRY", query, gizmo);
    }

    /// <summary>
    /// Send a command
    /// </summary>
    /// <param name="command"></param>
    /// <returns>
    /// The results of the command
    /// </returns>
    public async Task<CommandResponse> SendAsync(string command, Gizmo? gizmo) => await SendAsync(command, string.Empty, gizmo);
    /// <summary>
    /// Send a command with a body
    /// </summary>
    /// <param name="command"></param>
    /// <param name="body"></param>
    /// <returns>
    /// The results of the command
    /// </returns>
    public async Task<CommandResponse> SendAsync(string command, string body, Gizmo? gizmo)
    {
        var currentMethod = "SendAsync";
        FullLogging_LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹🅳{Device}🅳", currentMethod, command, body, gizmo);

        try
        {
            // Plus devices are reached over HTTP, and every other device over a raw TCP connection
            // on port 18777.
            if (gizmo.IsPlus)
                return await SendHTTPAsync(command, body, gizmo);

            // Start time and stopwatch are taken before connecting, so CallDuration includes the
            // connect.
            var startTime = DateTime.Now;
            var stopwatch = Stopwatch.StartNew();
            // GetClient sets the device's send and receive timeouts; Connect itself is not bounded
            // by them.
            using var tcpClient = GetClient(gizmo);

            var ip = gizmo.IPAddress;

            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Connecting to {ip}:{18777}");
            tcpClient.Connect(ip, 18777);
            using var networkStream = tcpClient.GetStream();

            var streamMsg = "Stream is " + (networkStream == null ? "NOT Connected" : "Connected");
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, streamMsg, gizmo);

            if (networkStream == null)
                throw new NullReferenceException("stream");

            using var tm = new TransactionMessenger(networkStream, gizmo);
            tm.Init(true);
            var request = new Message(command, body);

            var response = await tm.TransactMessageAsync(request);

            // Closed here so the connection is released before the reply is parsed and logged; the
            // using declarations dispose them again at scope exit.
            networkStream.Close();
            tcpClient.Close();
            stopwatch.Stop();

            var results = Encoding.Default.GetString(response.RawBytes);
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Received string", results.TrimEnd('\0', '\r'));

            // Every completed exchange is recorded on the gizmo, including empty or malformed
            // replies.
            gizmo.Add(new DeviceData(command, body, results.TrimEnd('\0', '\r'), DICategory.TCP)
            {
                CallDuration = stopwatch.Elapsed,
                TimeStamp = startTime
            });

            if (string.IsNullOrEmpty(results))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Results from \"{command}\" was empty");
                return new CommandResponse(false, results);
            }

            // Invalid format
            if (!results.Contains(' '))
            {
                // The raw text is still passed back so callers can see what the device sent.
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, $"Results from \"{command}\" was improperly formatted", results);
                return new CommandResponse(false, results, results);
            }

            // Data and Command come from the parsed Message, while results is the raw text.
            return new CommandResponse(true, response.Data, results, response.Command);
        }
        catch (SocketException sockException)
        {
            // A timeout is recorded as a display string instead of the socket's message; other
            // socket errors are recorded as exceptions.
            if (sockException.SocketErrorCode == SocketError.TimedOut)
                gizmo.AddError(DisplayStrings.ConnectionTimedOut);
            else
                gizmo.AddError(sockException);

            LogException(_logger, currentMethod, gizmo, sockException);
            // ErrorMessage is read from the gizmo, which now holds the error just added.
            return new CommandResponse(false, string.Empty) { ErrorMessage = gizmo.ErrorMessage };
        }
        catch (Exception ex)
        {
            // No exception leaves this method; every failure becomes an unsuccessful
            // CommandResponse.
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return new CommandResponse(false, string.Empty) { ErrorMessage = ex.Message };
        }
    }

    /// <summary>
    /// Send an HTTP command
    /// </summary>
    /// <remarks>
    /// This is the format for HTTP commands send from Connect.<br/>
    /// cmd.htm?CMD=RFD&amp;PKG=&lt;XML API&gt;&amp;KEY=&lt;8 characters, hex, current timestamp&gt;
    /// </remarks>
    /// <param name="command"></param>
    /// <param name="body"></param>
    /// <returns>
    /// The results of the command
    /// </returns>
    async Task<CommandResponse> SendHTTPAsync(string command, string body, Gizmo gizmo)
    {
        var currentMethod = "SendHTTPAsync";
        FullLogging_LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, command, body);

        var url = string.Empty;
        var cmdResponse = new CommandResponse();

        try
        {
            var startTime = DateTime.Now;
            var stopwatch = Stopwatch.StartNew();
            url = AssembleHttpRequest(command, body);
            cmdResponse = await TryGetCommandAsync(url, gizmo.State, gizmo);
            stopwatch.Stop();

            // Recorded even when the request failed, because TryGetCommandAsync returns a response
            // instead of throwing.
            gizmo.Add(new DeviceData(command, body, cmdResponse.Data.TrimEnd('\0', '\r'), DICategory.TCP)
            {
                RawResponse = cmdResponse.RawResponse,
                HTTPStatus = cmdResponse.StatusCode,
                CallDuration = stopwatch.Elapsed,
                TimeStamp = startTime
            });

            return cmdResponse;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return new CommandResponse(false, string.Empty) { ErrorMessage = ex.Message };
        }
    }

    static string BuildPackage(string cmd, string data)
    {
        // With cmd "QRY" and data "00", this gives 01+0000+FFFF+QRY+00. With data ".MACADDR", the
        // command is left out, giving 01+0000+FFFF+.MACADDR.
        var package = string.Equals(data, ".MACADDR") ? $"01+0000+FFFF+{data}" : $"01+0000+FFFF+{cmd}+{data}";
        return package;
    }

    /// <summary>
    /// Convert the command into the string versin of the class
    /// </summary>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <returns>
    /// HTTP command string
    /// </returns>
    static string AssembleHttpRequest(string command, string data)
    {
        var package = BuildPackage(command, data);
        var timestamp = IntToHexString(8, DateTime.Now.Ticks);
        // For "QRY" with "00", this yields CMD.HTM?CMD=QRY&PKG=01+0000+FFFF+QRY+00&KEY= followed
        // by the timestamp hex.
        var url = $"{InterpreterUrl}?CMD={command}&PKG={package}&KEY={timestamp}";
        return url;
    }

    /// <summary>
    /// Initialize a TcpClient
    /// </summary>
    /// <param name="gizmo"></param>
    /// <returns>
    /// TcpClient for use in TCP commands
    /// </returns>
    static TcpClient GetClient(Gizmo gizmo)
    {
        var timeout = 5000; // 5 seconds default
        // An OverrideTimeout of zero or less keeps the 5000 ms default; 12000 gives 12 s for both
        // sends and receives.
        var localTimeout = gizmo.OverrideTimeout;

        if (localTimeout > 0)
            timeout = localTimeout;

        var tcpClient = new TcpClient
        {
            SendTimeout = timeout,
            ReceiveTimeout = timeout
        };

        return tcpClient;
    }

    /// <summary>
    /// Get the inner text of the given node name
    /// </summary>
    /// <param name="response"></param>
    /// <param name="nodeName"></param>
    /// <returns>
    /// The interior text, if the node was found, otherwise an empty string <br/>
    /// Plus devices that are actually http server hosting a web page will be flagged and return an empty string
    /// </returns>
    string GetXmlResponse(string response, string nodeName, Gizmo gizmo)
    {
        var currentMethod = "GetXmlResponse";
        FullLogging_LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, response, nodeName);

        try
        {
            // Empty input is returned unchanged, so an empty reply stays empty.
            if (string.IsNullOrEmpty(response) || string.IsNullOrEmpty(nodeName))
                return response;

            // An HTML page means a web server answered, not the controller. The gizmo is flagged
            // so callers can see it is not a device.
            if (response.Contains("<html", StringComparison.OrdinalIgnoreCase))
            {
                gizmo.IsADevice = false;
                return string.Empty;
            }

            var doc = new XmlDocument();
            doc.LoadXml(response);
            var list = doc.GetElementsByTagName(nodeName);

            if (list is null && list?.Count == 0)
                return string.Empty;

            // There will only be one node name in an HTTP reply
            // e.g. <CO>3</CO> or <DATA>1</DATA>
            var node = list?[0];

            if (node is null)
                return string.Empty;

            // Only the first matching element is used, with surrounding whitespace trimmed.
            return node.InnerText.Trim();
        }
        catch (Exception ex)
        {
            // Malformed XML lands here: the error is recorded on the gizmo and an empty string
            // returned.
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, ex);
            return string.Empty;
        }
    }

    async Task<CommandResponse> ProcessOutput(HttpResponseMessage response, Gizmo gizmo)
    {
        string? results = string.Empty;
        var currentMethod = "ProcessOutput";

        FullLogging_LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            // Plus will print a nice webpage when given an invalid URL, skip those for HTTP due to routers that don't actually return 404s or other error indicative status code when serving up requests in this way
            results = await response.Content.ReadAsStringAsync();

            // Starts as the real HTTP status and becomes 422 when the body is a web page, so
            // callers can tell the two apart even when the server answered 200.
            int statusCode = (int)response.StatusCode;

            if (results.Contains("<html", StringComparison.OrdinalIgnoreCase))
            {
                gizmo.IsADevice = false;
                statusCode = (int)HttpStatusCode.UnprocessableEntity;
            }

            if (gizmo.IsADevice)
            {
                // Returns DisplayStrings.Unauthorized as Data, which TryGetCommandAsync compares
                // against to retry with PlusSerial. With no serial number known, a 401 is
                // processed like any other reply.
                if (response.StatusCode == HttpStatusCode.Unauthorized && ! string.IsNullOrEmpty(gizmo.SerialNumber))
                    return new CommandResponse(false, DisplayStrings.Unauthorized, results, (int)response.StatusCode);

                // An empty body is returned as a failure without a status code.
                if (string.IsNullOrEmpty(results))
                    return new CommandResponse(false, results, results);

                results = GetXmlResponse(results, "DATA", gizmo);

                // HTTPCommandString.GetXmlResponse could flag the Plus as requiring TCP over HTTP confirmation
                if (!gizmo.IsADevice)
                    statusCode = (int)HttpStatusCode.UnprocessableEntity;
            }

            // The DATA text is wrapped in a Message so Data and Command are split out by Message,
            // as with TCP replies.
            var msg = new Message()
            {
                RawBytes = Encoding.UTF8.GetBytes(results)
            };

            // HTML replies also come back as success; they are marked only by StatusCode 422.
            return new CommandResponse(true, msg.Data, results, msg.Command) { StatusCode = statusCode };
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            results ??= string.Empty;
            LogException(_logger, currentMethod, gizmo, ex);
            return new CommandResponse(false, results, results) { ErrorMessage = ex.Message };
        }
    }

    /// <summary>
    /// Attempts a HTTP GET command. <br/>
    /// If the command fails and the state is currently Standard, then attempt the HTTPS version of the request
    /// </summary>
    /// <param name="url"></param>
    /// <returns>
    /// CommandResponse indicating the results of the command
    /// </returns>
    async Task<CommandResponse> TryGetCommandAsync(string url, ConnectionType state, Gizmo gizmo)
    {
        var currentMethod = "TryGetCommandAsync";
        LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹🅳{Device}🅳", currentMethod, url, state, gizmo);

        var cmdResponse = new CommandResponse();
        // Both scheme and password are derived from state, so the PlusSerial retry uses that
        // state's values.
        var protocol = DeviceProtocol(state);
        var path = $"{protocol}://{gizmo.IPAddress}";
        var ipURL = new Uri(path)?.ToString() + url;

        try
        {
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "URL", url);
            var httpRequestMessage = CreateRequest(ipURL, gizmo.GetPassword(state));
            // A 5 s limit on the whole request. When it expires, the cancellation exception is
            // caught below like any other failure.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            using var response = await _httpClient.SendAsync(httpRequestMessage, cts.Token);

            // The retry below happens at most once, since PlusSerial never matches Plus again.
            cmdResponse = await ProcessOutput(response, gizmo);

            // Try HTTPs if using normal mode
            if (state == ConnectionType.Plus && cmdResponse.Data == DisplayStrings.Unauthorized)
                cmdResponse = await TryGetCommandAsync(url, ConnectionType.PlusSerial, gizmo);

            return cmdResponse;
        }
        catch (HttpRequestException httpException)
        {
            // Failures return the response built so far, with ErrorMessage set, rather than
            // throwing.
            gizmo.AddError(httpException);
            LogException(_logger, currentMethod, gizmo, httpException);
            cmdResponse.ErrorMessage = httpException.Message;
            return cmdResponse;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            cmdResponse.ErrorMessage = ex.Message;
            return cmdResponse;
        }
    }
}
