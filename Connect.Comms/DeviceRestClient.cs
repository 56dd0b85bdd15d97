/*
 * Talks to door controllers through REST endpoints under /eidc/ on each device's IP address, and
 * uploads firmware files over a raw TCP or TLS socket. Most operations serialize a request
 * contract and send it through TryGetCommandAsync or TryPostCommandAsync, either directly or
 * through PerformGETCommand or PostSimpleCommandAsync, then deserialize the reply into a typed
 * response. Those two senders share the Gizmo passed in: they record each exchange on it, set its
 * Unauthorized, RESTTimeout and ErrorMessage fields, and retry a 401 from a Plus connection with
 * PlusSerial credentials. Many public methods catch exceptions, record them on the Gizmo and
 * return false, empty or default values instead of throwing. File uploads drain the shared
 * DownloadQueue, which callers fill before calling SendFilesAsync.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.Firmware;
using Connect.Models.REST;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.RequestContracts;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using Microsoft.Extensions.Logging;

namespace Connect.Comms;

/// <summary>
///     Client for communication with EIDC32 and EIDC+ devices
/// </summary>
public sealed class DeviceRestClient : CommsCommandBase, IDeviceRestClient
{
    /// <summary>
    /// Used by the LogException calls; the same logger is also handed to the base class.
    /// </summary>
    private ILogger<DeviceRestClient> _logger;
    /// <summary>
    /// One HttpClient serves every REST call and the login request; its handler is fixed at
    /// construction.
    /// </summary>
    private HttpClient _httpClient;

    /// <summary>
    /// A reply text the device can send that is not valid JSON; both REST senders replace it with
    /// LessBadError, a JSON object with a message field, so later parsing sees a valid object.
    /// </summary>
    private const string BadError = "{JSON_Init Error}";
    private const string LessBadError = "{ \"message\": \"JSON_Init Error\" }";
    /// <summary>
    /// Returned by GetInputOutputAsync when a point's status can't be read; TogglePointAsync
    /// compares against the same value written as 255.
    /// </summary>
    private const byte BadInputValue = 0xFF;
    /// <summary>
    /// Shared retry bound: the upload loops skip a file once its RetryCount exceeds 3, and the REST
    /// senders make a first try plus up to 3 retries, so at most 4 requests.
    /// </summary>
    private const int MaxRetryAttempts = 3;

    /// <summary>
    /// Structured log templates; the named placeholders in each are filled, in order, by the
    /// arguments passed after the template to the logging helpers.
    /// </summary>
    private const string LogMethod = "ⓜ{CurrentMethod}ⓜ₀";
    private const string LogMessage = "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼";
    private const string LogDevice = "ⓜ{CurrentMethod}ⓜ₀🅳{Device}🅳";
    private const string LogMessageContent = "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲";
    private const string LogMessageDevice = "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳";
    private const string LogParam = "ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰";
    private const string LogParamDevice = "ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰🅳{Device}🅳";
    private const string LogTwoParamsDevice = "ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹🅳{Device}🅳";

    /// <summary>
    /// Used by TryPostCommandAsync, which logs command, body, connection type and ignoreTimeout
    /// with the device.
    /// </summary>
    private const string LogFourParamsDevice =
        "ⓜ{CurrentMethod}ⓜ₄⁰{Param0}⁰¹{Param1}¹²{Param2}²³{Param3}³🅳{Device}🅳";

    /// <summary>
    ///     Creates the client; its HttpClient accepts the controller's self-signed certificate
    /// </summary>
    /// <param name="logger">Logger of this class</param>
    /// <param name="handler">Message handler to send through instead of the default one</param>
    public DeviceRestClient(ILogger<DeviceRestClient> logger, HttpMessageHandler? handler = null) : base(logger)
    {
        _logger = logger;
        // A handler passed in replaces the default one entirely, including its certificate
        // callback; with none given, the default handler uses ValidateClientCertificate for server
        // certificate checks.
        _httpClient = new HttpClient(handler ?? new HttpClientHandler { ServerCertificateCustomValidationCallback = ValidateClientCertificate });
        // Starts empty so RESTCommandList builds it on first read.
        _restCommands = [];
        // Filled by callers and drained by the two upload methods; Init(false) empties it.
        DownloadQueue = new Queue<DownloadFile>();
    }

    /// <inheritdoc />
    public Queue<DownloadFile> DownloadQueue { get; set; }

    /// <summary>
    /// Cache behind RESTCommandList; an empty collection means it has not been built yet.
    /// </summary>
    private ICollection<EndpointDescriptor> _restCommands;

    /// <inheritdoc />
    public ICollection<EndpointDescriptor> RESTCommandList
    {
        get
        {
            // Built on the first read; if Commands held no qualifying constants the list would
            // stay empty and the reflection would run again on every read.
            if (_restCommands.Count == 0)
            {
                // IsLiteral without IsInitOnly selects const fields and skips static readonly
                // ones; each becomes an EndpointDescriptor, sorted by Key so listings come out in
                // a stable order.
                _restCommands = typeof(Commands).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(fld => fld.IsLiteral && !fld.IsInitOnly)
                    .Select(fieldInfo => new EndpointDescriptor(fieldInfo))
                    .OrderBy(command => command.Key).ToList();
            }

            return _restCommands;
        }
    }

    /// <inheritdoc />
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        // Only a reset with setObjects false empties the pending upload queue; with true the
        // queued files are kept.
        if (!setObjects) DownloadQueue.Clear();
    }

    /// <inheritdoc />
    public event StatusTextEventHandler? StatusUpdateAsync;

    /// <summary>
    /// Reports progress only while AppSettings.DisplayRESTMessages is on; then it logs the text and
    /// awaits every subscriber in turn.
    /// </summary>
    private async Task OnStatusUpdateAsync(string currentMethod, string statusText)
    {
        if (AppSettings.DisplayRESTMessages)
        {
            LogInformation(LogMessage, currentMethod, statusText);
            // Invoking the multicast delegate directly would await only the last handler's task,
            // so each handler is called and awaited one by one in subscription order.
            if (StatusUpdateAsync != null)
                foreach (StatusTextEventHandler? handler in StatusUpdateAsync.GetInvocationList()
                             .Cast<StatusTextEventHandler>())
                    await handler(this, new StatusTextEventArgs(statusText));
        }

        // Makes the method give control back to its caller once even when the setting is off and
        // nothing above was awaited.
        await Task.Yield();
    }

    /// <summary>
    /// Looks the command path up in RESTCommandList case-insensitively (this may be the read that
    /// builds the list); an unknown command is shown as its raw path, so "foo" stays "foo".
    /// </summary>
    private string GetCommandName(string command)
    {
        // lookup friendly name from command
        EndpointDescriptor? restCommand =
            RESTCommandList.FirstOrDefault(c => c.Command.Equals(command, StringComparison.OrdinalIgnoreCase));

        if (restCommand != null) return restCommand.DisplayText;

        return command;
    }

    /// <summary>
    /// Masks credentials before a header is logged: a query value after password= up to the next
    /// &amp; or whitespace, and the whole Authorization header value up to the line end. For
    /// example "password=abc&amp;seq=2" becomes "password=***&amp;seq=2"; $1 keeps the matched
    /// prefix.
    /// </summary>
    private static string RedactCredentials(string header)
    {
        header = Regex.Replace(header, "(password=)[^&\\s]*", "$1***", RegexOptions.IgnoreCase);
        return Regex.Replace(header, "(Authorization: )[^\\r\\n]*", "$1***", RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Reads the rest of a reply whose headers are in, up to the length they give
    /// </summary>
    private static async Task ReadBodyAsync(Stream stream, StringBuilder responseBuilder, byte[] buffer)
    {
        string received = responseBuilder.ToString();
        int headerEnd = received.IndexOf("\r\n\r\n");
        // headerEnd is -1 while the blank line ending the headers hasn't arrived; Math.Max keeps
        // the slice at [..0], so the regex searches an empty string instead of throwing.
        Match lengthMatch = Regex.Match(received[..Math.Max(headerEnd, 0)], @"Content-Length:\s*(\d+)", RegexOptions.IgnoreCase);
        // Without a complete header block or a Content-Length the body size is unknown, so
        // whatever has been read is treated as the whole reply.
        if (headerEnd < 0 || !lengthMatch.Success)
            return;

        // The pattern guarantees digits only; a length beyond int range makes int.Parse throw
        // OverflowException, which the upload loops catch like any other failure.
        int bodyLength = int.Parse(lengthMatch.Groups[1].Value);
        // Set to 1 only so the loop condition can be tested before the first read.
        int bytesRead = 1;
        // Body bytes so far are the builder length minus the headers and the 4-character blank
        // line; ASCII decoding gives one char per byte, so chars and bytes agree. With headerEnd
        // 100 and Content-Length 50 it reads until the builder holds at least 154 chars, or stops
        // early when ReadAsync returns 0 at end of stream.
        while (bytesRead > 0 && responseBuilder.Length - (headerEnd + "\r\n\r\n".Length) < bodyLength)
        {
            bytesRead = await stream.ReadAsync(buffer);
            responseBuilder.Append(Encoding.ASCII.GetString(buffer, 0, bytesRead));
        }
    }

    /// <inheritdoc />
    public async Task<bool> SendFilesToEIDC32Async(Gizmo gizmo)
    {
        // Declared outside the loop so the catch block can requeue whichever file was being sent.
        DownloadFile file = new();

        // *** Establish the Request
        string? currentMethod = "SendFilesToEIDC32Async";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        // *** Send request headers
        TcpClient client = new();

        // Files go over a raw TCP connection to port 80, one connection reused for every file in
        // the queue.
        await client.ConnectAsync(gizmo.IPAddress, 80);

        NetworkStream tcpStream = client.GetStream();

        try
        {
            string header = string.Empty;
            string response = string.Empty;
            DownloadResponse downloadResponse = new();
            // _sequence goes up at the top of each pass, before a file is even dequeued, so the
            // first request carries seq=2 and Done or skipped entries also use up a number.
            int _sequence = 1;
            bool allSent = true; // false once a file is given up on

            // Failed files go back on the end of the queue, so the loop ends only when every file
            // has succeeded, been marked Done or passed the retry limit, or when a write failure
            // clears the queue.
            while (DownloadQueue.Count > 0)
            {
                _sequence++;

                try
                {
                    file = DownloadQueue.Dequeue();

                    // Done entries are dropped without being sent and without counting as
                    // failures.
                    if (file.Done) continue;

                    // A file whose RetryCount has reached 4 is dropped, marked failed and Done,
                    // and makes the method return false at the end.
                    if (file.RetryCount > MaxRetryAttempts)
                    {
                        LogInformation(LogMessage, currentMethod,
                            $"{file} exceeds retry limit. Skipping");
                        file.Success = false;
                        allSent = false;
                        file.Done = true;
                        continue;
                    }

                    // Builds the HTTP/1.1 request by hand: credentials and seq go in the query
                    // string, Content-Length is the file's byte count, and the trailing blank line
                    // ends the headers.
                    header = $"POST /eidc/{"download"}?username={gizmo.UserName}" +
                             $"&password={gizmo.Password}&seq={_sequence} HTTP/1.1\r\n" +
                             $"Host: 1.1.1.1\r\nUser-Agent: ZensaVex\r\n" +
                             $"Content-Type: application/binary\r\n" +
                             $"Content-Length: {file.FileData.Length}{"\r\n\r\n"}";

                    LogDebug(LogMessageContent, currentMethod, "Header", RedactCredentials(header));

                    byte[] bytes = Encoding.ASCII.GetBytes(header);
                    Global.ConcatenateByteArrays(bytes, file.FileData);

                    // Header bytes and file bytes go out as two writes and are flushed before the
                    // reply is read.
                    await tcpStream.WriteAsync(bytes);
                    await tcpStream.WriteAsync(file.FileData);
                    await tcpStream.FlushAsync();

                    LogInformation(LogMessage, currentMethod,
                        $"{file} sent. Awaiting response...");

                    // Read the response
                    byte[] buffer = new byte[2048];

                    StringBuilder responseBuilder = new();

                    int bytesRead;
                    // Reads 2048-byte chunks until the blank line ending the headers appears or
                    // the device closes the stream with a read of 0.
                    do
                    {
                        bytesRead = await tcpStream.ReadAsync(buffer);
                        responseBuilder.Append(Encoding.ASCII.GetString(buffer, 0, bytesRead));
                    } while (bytesRead > 0 && !responseBuilder.ToString().Contains("\r\n\r\n"));

                    // Then reads the body up to its Content-Length, reusing the same buffer.
                    await ReadBodyAsync(tcpStream, responseBuilder, buffer);

                    response = responseBuilder.ToString();
                    LogDebug(LogMessage, currentMethod, response);

                    // The status code is the second space-separated token of the status line;
                    // "HTTP/1.1 200 OK" splits into "HTTP/1.1", "200" and the rest.
                    string[] statusParts = response.Split(' ', 3);
                    string statusCode = statusParts.Length > 1 ? statusParts[1] : string.Empty;
                    // Only the body after the header terminator is kept for the checks below.
                    response = response[(response.IndexOf("\r\n\r\n") + "\r\n\r\n".Length)..];

                    // A 500 is thrown so the catch below records it and requeues the file with its
                    // retry count raised.
                    if (statusCode == "500")
                        throw new Exception(response);

                    // A body without '{' can't hold a JSON object, so it becomes an empty
                    // DownloadResponse and takes the requeue path below.
                    if (response.Contains('{'))
                        downloadResponse = DownloadResponse.Deserialize(response);
                    else
                        downloadResponse = new();

                    // An unreadable reply goes to the end of the queue with RetryCount raised, so
                    // other files are tried before this one again.
                    if (downloadResponse.IsEmpty)
                    {
                        LogError(LogMessage, currentMethod,
                            "Unable to deserialize response from download, requeuing");

                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                        continue;
                    }

                    // A device-reported failure is requeued the same way, after logging the
                    // device's errors.
                    if (!downloadResponse.Success)
                    {
                        LogWarning(LogMessageContent, currentMethod,
                            "Unsuccessful download. Requeuing", downloadResponse.Errors.ToString());

                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                        continue;
                    }

                    LogInformation(LogMessage, currentMethod, $"{file} download successful");
                    // A successful file is not requeued, so it simply leaves the queue; its Done
                    // flag is left unchanged.
                    file.Success = true;
                }
                catch (Exception ex)
                {
                    gizmo.AddError(ex);
                    LogException(_logger, currentMethod, gizmo, ex);

                    // A failed write to the connection is recognized by its exception message; the
                    // connection is closed, every remaining file is dropped from the queue and the
                    // method returns false at once.
                    if (ex.Message.Contains("Unable to write data to the transport connection",
                            StringComparison.OrdinalIgnoreCase))
                    {
                        LogError(LogMessage, currentMethod,
                            "Unable to proceed, firmware download aborted");
                        tcpStream.Close();
                        client.Close();

                        tcpStream.Dispose();
                        client.Dispose();

                        DownloadQueue.Clear();
                        return false;
                    }

                    // Any other exception requeues the current file with RetryCount raised,
                    // exactly like a rejected reply.
                    if (file != null!)
                    {
                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                    }
                }
            }

            // Normal end once the queue is empty: the connection is closed and the result tells
            // whether any file hit the retry limit.
            tcpStream.Close();
            client.Close();

            tcpStream.Dispose();
            client.Dispose();

            return allSent;
        }
        finally
        {
            // Disposes the stream on every exit; disposing an already disposed stream has no
            // further effect.
            tcpStream?.Dispose();
        }
    }

    /// <inheritdoc />
    public async Task<bool> SendFilesAsync(Gizmo gizmo, ConnectionType state)
    {
        // Devices that aren't Plus take the plain TCP path, which does not use state.
        if (!gizmo.IsPlus) return await SendFilesToEIDC32Async(gizmo);

        // *** Establish the Request
        string? currentMethod = "SendFilesAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        DownloadFile file = new();

        // *** Send request headers
        // define a tcp client to send the firmware files to the device
        TcpClient client = new();

        // Plus devices take uploads over TLS on port 443.
        await client.ConnectAsync(gizmo.IPAddress, 443);

        // setup an SSL stream to allow us to accept all certificates
        SslStream sslStream = new(client.GetStream(), false, ValidateClientCertificate);

        try
        {
            // The handshake uses the IP address as target host and runs synchronously; it sits
            // outside the per-file try, so a failure leaves the method through the finally below.
            sslStream.AuthenticateAsClient(gizmo.IPAddress);

            string header = string.Empty;
            string response;
            DownloadResponse downloadResponse = new();
            // Here seq is read and then incremented inside the header, so the first request
            // carries seq=1 and only files actually sent use up numbers.
            int _sequence = 1;
            bool allSent = true; // false once a file is given up on

            while (DownloadQueue.Count > 0)
            {
                try
                {
                    file = DownloadQueue.Dequeue();

                    if (file.Done) continue;

                    if (file.RetryCount > MaxRetryAttempts)
                    {
                        LogInformation(LogMessage, currentMethod,
                            $"\"{file}\" exceeds retry limit. Skipping");
                        file.Success = false;
                        allSent = false;
                        file.Done = true;
                        continue;
                    }

                    // With ConnectionType.PlusSerial the device's serial number is sent as the
                    // password; otherwise gizmo.Password is used.
                    string? password = gizmo.Password;
                    if (state == ConnectionType.PlusSerial) password = gizmo.SerialNumber;

                    // Credentials go in an Authorization header built by GetAuthorization instead
                    // of the query string; the rest of the request matches the TCP path.
                    header = $"POST /eidc/{"download"}?seq={_sequence++} HTTP/1.1\r\n" +
                             $"Host: 1.1.1.1\r\n" +
                             $"Authorization: {GetAuthorization(gizmo.UserName, password)}\r\n" +
                             $"User-Agent: ZensaVex\r\n" +
                             $"Content-Type: application/binary\r\n" +
                             $"Content-Length: {file.FileData.Length}{"\r\n\r\n"}";

                    LogDebug(LogMessageContent, currentMethod, "Header", RedactCredentials(header));

                    byte[] bytes = Encoding.ASCII.GetBytes(header);
                    Global.ConcatenateByteArrays(bytes, file.FileData);

                    await sslStream.WriteAsync(bytes);
                    await sslStream.WriteAsync(file.FileData);
                    await sslStream.FlushAsync();

                    LogInformation(LogMessage, currentMethod,
                        $"\"{file}\" sent. Awaiting response...");

                    // Read the response
                    byte[] buffer = new byte[2048];

                    StringBuilder responseBuilder = new();
                    int bytesRead;
                    do
                    {
                        bytesRead = await sslStream.ReadAsync(buffer);
                        responseBuilder.Append(Encoding.ASCII.GetString(buffer, 0, bytesRead));
                    } while (bytesRead > 0 && !responseBuilder.ToString().Contains("\r\n\r\n"));

                    // Completes the body up to its Content-Length, as on the TCP path.
                    await ReadBodyAsync(sslStream, responseBuilder, buffer);

                    response = responseBuilder.ToString();
                    LogDebug(LogMessage, currentMethod, response);

                    string[] statusParts = response.Split(' ', 3);
                    string statusCode = statusParts.Length > 1 ? statusParts[1] : string.Empty;
                    response = response[(response.IndexOf("\r\n\r\n") + "\r\n\r\n".Length)..];

                    // A 500 is thrown to the catch below, which requeues the file with its retry
                    // count raised.
                    if (statusCode == "500")
                        throw new Exception(response);

                    // A 401 over ConnectionType.Plus puts the file back on the end of the queue
                    // without a retry charge and restarts the whole upload on a new connection
                    // with PlusSerial credentials, whose result becomes this call's result; this
                    // connection is only disposed, by the finally, after that nested call returns.
                    // A 401 that already used PlusSerial throws, the catch requeues the file with
                    // its retry count raised, and each file then runs out its retries.
                    if (statusCode == "401")
                        if (state == ConnectionType.Plus)
                        {
                            DownloadQueue.Enqueue(file);
                            return await SendFilesAsync(gizmo, ConnectionType.PlusSerial);
                        }
                        else
                        {
                            throw new UnauthorizedAccessException(DisplayStrings.UnauthorizedDeviceCredentials);
                        }

                    if (response.Contains('{'))
                        downloadResponse = DownloadResponse.Deserialize(response);
                    else
                        downloadResponse = new();

                    // An unreadable reply is requeued at the end with RetryCount raised.
                    if (downloadResponse.IsEmpty)
                    {
                        LogError(LogMessage, currentMethod,
                            "Unable to deserialize response from download, requeuing");

                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                        continue;
                    }

                    // A device-reported failure is requeued the same way after logging the
                    // device's error message.
                    if (!downloadResponse.Success)
                    {
                        LogWarning(LogMessageContent, currentMethod,
                            "Unsuccessful download. Requeuing", downloadResponse.Errors.Message);

                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                        continue;
                    }

                    LogInformation(LogMessage, currentMethod, $"\"{file}\" download successful");
                    // A successful file leaves the queue and is not sent again.
                    file.Success = true;
                }
                catch (Exception ex)
                {
                    gizmo.AddError(ex);
                    LogException(_logger, currentMethod, gizmo, ex);

                    // A failed write ends the whole upload: connection closed, queue cleared,
                    // false returned.
                    if (ex.Message.Contains("Unable to write data to the transport connection",
                            StringComparison.OrdinalIgnoreCase))
                    {
                        LogError(LogMessage, currentMethod,
                            "Unable to proceed, firmware download aborted");
                        sslStream.Close();
                        client.Close();

                        sslStream.Dispose();
                        client.Dispose();

                        DownloadQueue.Clear();
                        return false;
                    }

                    // Any other exception, including the 401 thrown above for PlusSerial, requeues
                    // the file with RetryCount raised.
                    if (file != null!)
                    {
                        file.Success = false;
                        file.RetryCount++;
                        DownloadQueue.Enqueue(file);
                    }
                }
            }

            // The queue is empty; the result tells whether any file hit the retry limit.
            sslStream.Close();
            client.Close();

            sslStream.Dispose();
            client.Dispose();

            return allSent;
        }
        finally
        {
            // Disposes the TLS stream on every exit, including a failed handshake.
            sslStream?.Dispose();
        }
    }

    private static bool ValidateClientCertificate(object sender, X509Certificate? certificate, X509Chain? chain,
        SslPolicyErrors sslPolicyErrors)
    {
        return true;
    }

    /// <summary>
    /// Sends a GET through TryGetCommandAsync on the device's current connection type; failures are
    /// written onto the returned response rather than thrown.
    /// </summary>
    private async Task<RESTResponse> GenericGETRESTCallAsync(EndpointDescriptor command, Gizmo gizmo)
    {
        string? currentMethod = "GenericGETRESTCallAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, command, gizmo);

        RESTResponse response = new(command);

        try
        {
            response = await TryGetCommandAsync(command.Command, gizmo.State, gizmo);

            // The empty-content check runs first, so an unauthorized reply with no body ends on
            // the exception path rather than as a 401.
            if (string.IsNullOrEmpty(response.Content))
            {
                gizmo.RESTCommandFailed = true;
                throw new Exception(string.Format(DisplayStrings.NoCommandReponseForDevice, command.Command, gizmo));
            }

            if (gizmo.Unauthorized)
            {
                // An unauthorized device gets status 401 with the Unauthorized display text as
                // content.
                response.StatusCode = 401;
                response.Content = DisplayStrings.Unauthorized;
            }
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            response.SetException(ex.Message);
        }

        return response;
    }

    /// <inheritdoc />
    public async Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
    {
        string? currentMethod = "GenericRESTCallAsync";
        FullLogging_LogInformation(LogTwoParamsDevice, currentMethod, command, body, gizmo);

        RESTResponse response = new(command);
        try
        {
            // Dispatches on the descriptor's HTTP method, compared case-insensitively; any method
            // other than GET or POST is reported on the response without sending anything.
            if (string.Equals(command.HTTPMethod, "GET", StringComparison.OrdinalIgnoreCase))
                response = await GenericGETRESTCallAsync(command, gizmo);
            else if (string.Equals(command.HTTPMethod, "POST", StringComparison.OrdinalIgnoreCase))
                response = await GenericPOSTRESTCallAsync(command, body, gizmo);
            else
                response.SetException($"{DisplayStrings.UnsupportedHTTPMethod}: {command.HTTPMethod}");
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            response.SetException(ex.Message);
        }

        return response;
    }

    private async Task<RESTResponse> GenericPOSTRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
    {
        string? currentMethod = "GenericPOSTRESTCallAsync";
        FullLogging_LogInformation(LogTwoParamsDevice, currentMethod, command, body, gizmo);

        RESTResponse response = new(command);

        try
        {
            // we need to do validation here
            // 1) body not empty unless command.NoBody == true
            if (!command.NoBody && string.IsNullOrEmpty(body))
            {
                response.SetException(DisplayStrings.BodyIsRequired);
                return response;
            }

            // 2) body must be valid JSON

            if (!command.NoBody && !string.IsNullOrEmpty(body))
            {
                (bool ok, string message) = Global.ValidateJSON(body);
                if (!ok)
                {
                    response.SetException($"{DisplayStrings.BodyIsInvalid}{DisplayStrings.Colon}{message}");

                    return response;
                }
            }

            // Sends on the device's current connection type once the body has passed validation.
            response = await TryPostCommandAsync(command.Command, body, gizmo.State, gizmo);

            if (string.IsNullOrEmpty(response.Content))
            {
                gizmo.RESTCommandFailed = true;
                throw new Exception(string.Format(DisplayStrings.NoCommandReponseForDevice, command.Command, gizmo));
            }

            // An unauthorized device returns before the reply is parsed.
            if (gizmo.Unauthorized)
            {
                response.StatusCode = 401;
                response.Content = DisplayStrings.Unauthorized;
                return response;
            }

            // Parsing with JsonDocument first rejects a reply that isn't JSON at all with a
            // ResponseIsInvalid message; a JsonException from CmdResponse.Deserialize lands in the
            // same catch.
            try
            {
                using JsonDocument doc = JsonDocument.Parse(response.Content);
                response.Response = CmdResponse.Deserialize(response.Content);
            }
            catch (System.Text.Json.JsonException ex)
            {
                response.SetException(DisplayStrings.ResponseIsInvalid + DisplayStrings.Colon + ex.Message);

                return response;
            }
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            response.SetException(ex.Message);
        }

        return response;
    }

    /// <summary>
    /// Returns the raw reply text on success; failures come back as a serialized CmdResponse with
    /// Success false and a message, and exceptions as an empty string, so callers always get a
    /// string to deserialize.
    /// </summary>
    private async Task<string> PerformGETCommand(string command, Gizmo gizmo)
    {
        string? currentMethod = "PerformGETCommand";
        FullLogging_LogInformation(LogParamDevice, currentMethod, command, gizmo);

        try
        {
            RESTResponse result = await TryGetCommandAsync(command, gizmo.State, gizmo);

            // A rejected password is retried once with the default password for the device kind,
            // AppSettings.EIDCPlusPassword or EIDC32Password.
            if (gizmo.Unauthorized)
            {
                // If the device already uses the default password there is nothing else to try.
                if (string.Equals(gizmo.Password,
                        gizmo.IsPlus ? AppSettings.EIDCPlusPassword : AppSettings.EIDC32Password))
                {
                    gizmo.Unauthorized = true;
                    return CmdResponse.Serialize(new CmdResponse(false, DisplayStrings.Unauthorized));
                }

                // retry the default password
                string oldPassword = gizmo.Password;
                gizmo.Password = gizmo.IsPlus ? AppSettings.EIDCPlusPassword : AppSettings.EIDC32Password;
                gizmo.Unauthorized = false;

                // The nested call runs with the default password, so at most one extra attempt is
                // made: if it is rejected too, it stops at the check above.
                string nestedResult = await PerformGETCommand(command, gizmo);

                CmdResponse response = CmdResponse.Deserialize(nestedResult);

                // Only a rejected default password restores the caller's password; on success the
                // gizmo keeps the default password for later calls.
                if (response.Errors != null!
                    && response.Errors.Message.Equals(DisplayStrings.Unauthorized, StringComparison.OrdinalIgnoreCase))
                {
                    gizmo.Unauthorized = true;
                    gizmo.Password = oldPassword;
                    return CmdResponse.Serialize(new CmdResponse(false, DisplayStrings.Unauthorized));
                }

                return nestedResult;
            }

            // Any other non-200 status marks the command failed and reports the command, status
            // code and device.
            if (result.StatusCode != 200)
            {
                gizmo.RESTCommandFailed = true;
                return CmdResponse.Serialize(new CmdResponse(false,
                    string.Format(DisplayStrings.CommandFailedWithStatusCodeForDevice,
                        command, result.StatusCode, gizmo))
                );
            }


            if (string.IsNullOrEmpty(result.Content))
            {
                gizmo.RESTCommandFailed = true;
                return CmdResponse.Serialize(new CmdResponse(false,
                    string.Format(DisplayStrings.NoCommandReponseForDevice,
                        command, gizmo))
                );
            }

            return result.Content;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return string.Empty;
        }
    }

    /// <inheritdoc />
    public async Task<bool> AddPointsAsync(List<IBasePoint> points, Gizmo gizmo)
    {
        string? currentMethod = "AddPointsAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        // One point per request, unless the device is Plus with firmware at or above the version
        // checked below, which takes 10.
        int maxNumRecs = 1;

        try
        {
            if (gizmo.IsPlus & VersionHelper.IsVersionGreaterThanOrEqualTo(gizmo.FirmwareVersion, "9.9.9"))
                // FW was updated to handle 10 points
                maxNumRecs = 10;

            // Sends the list in slices of maxNumRecs; 25 points at 10 per request go as slices of
            // 10, 10 and 5. The first rejected slice returns false and leaves earlier slices
            // already applied; an empty list sends nothing and returns true.
            for (int i = 0; i < points.Count; i += maxNumRecs)
            {
                string body = PointListContract.Serialize(new PointListContract(points.Skip(i).Take(maxNumRecs).ToList()));

                bool retVal = await PostSimpleCommandAsync("addPoints", body, false, gizmo);
                if (!retVal)
                    return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> AddWiegandFormatsAsync(List<WiegandFormatPointRecord> formats, Gizmo gizmo)
    {
        string? currentMethod = "AddWiegandFormatsAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        int maxNumRecs = 4;

        try
        {
            // Four formats per request: 9 formats go as 4, 4 and 1. A rejected batch stops the
            // loop with false; an empty list sends nothing and returns true.
            for (int i = 0; i < formats.Count; i += maxNumRecs)
            {
                string body = AddWiegandFormatsContract.Serialize(new AddWiegandFormatsContract(
                    formats.Skip(i).Take(maxNumRecs).ToList()));

                bool retVal = await PostSimpleCommandAsync("addFormats", body, false, gizmo);
                if (!retVal)
                    return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> ClearRecordsAsync(RecordTypes records, Gizmo gizmo)
    {
        string? currentMethod = "ClearRecordsAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, records, gizmo);

        try
        {
            string addr = string.Empty;

            // Maps each record type to its clear endpoint, with events using resetEvents; any
            // other value throws ArgumentOutOfRangeException, which the catch turns into false
            // before any request is sent.
            switch (records)
            {
                case RecordTypes.Cards:
                    addr = "clearCards";
                    break;
                case RecordTypes.Holidy:
                    addr = "clearHolidays";
                    break;
                case RecordTypes.Points:
                    addr = "clearPoints";
                    break;
                case RecordTypes.Privileges:
                    addr = "clearPrivileges";
                    break;
                case RecordTypes.Schedules:
                    addr = "clearSchedules";
                    break;
                case RecordTypes.WiegandFormats:
                    addr = "clearFormats";
                    break;
                case RecordTypes.Events:
                    addr = "resetEvents";
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(records), records, @"Invalid Record Type");
            }

            // Clear commands carry no body.
            return await PostSimpleCommandAsync(addr, string.Empty, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<string> GetCardFormatAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetCardFormatAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        // Goes through PerformGETCommand, so a rejected password may be swapped for the default
        // one before the reply is deserialized.
        string commandResult = await PerformGETCommand("getCardFormat", gizmo);

        CardFormatResponse response = CardFormatResponse.Deserialize(commandResult);

        return response.ToString();
    }

    /// <inheritdoc />
    public async Task<string> GetDeviceIdAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetDeviceIdAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        string commandResult = await PerformGETCommand("getDeviceID", gizmo);

        DeviceIdResponse response = DeviceIdResponse.Deserialize(commandResult);

        return response.ToString();
    }

    /// <inheritdoc />
    public async Task<EventDataList> GetEventsAsync(List<int> eventIds, Gizmo gizmo)
    {
        string? currentMethod = "GetEventsAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            // An empty id list returns an empty result without a request.
            if (eventIds.Count == 0)
                return new EventDataList();

            // More than 10 ids are split into slices of at most 10, each sent through this method
            // again; 23 ids become GetRange(0,10), (10,10) and (20,3). A failing slice yields an
            // empty list and is skipped, so the merged result can be partial.
            if (eventIds.Count > 10)
            {
                EventDataList combinedDataList = new();
                for (int i = 0; i < eventIds.Count; i += 10)
                {
                    List<int> batch = eventIds.GetRange(i, Math.Min(10, eventIds.Count - i));
                    var batchDataList = await GetEventsAsync(batch, gizmo);
                    if (batchDataList.Events.Count > 0)
                        combinedDataList.Events.AddRange(batchDataList.Events);
                }

                return combinedDataList;
            }

            string command = "requestEventData";
            string body = EventIdList.Serialize(new EventIdList(eventIds));
            // POSTs the ids to requestEventData on the current connection type.
            RESTResponse results = await TryPostCommandAsync(command, body, gizmo.State, gizmo);

            if (string.IsNullOrEmpty(results.Content))
            {
                gizmo.RESTCommandFailed = true;
                throw new Exception(string.Format(DisplayStrings.NoCommandReponseForDevice, command, gizmo));
            }

            if (gizmo.Unauthorized)
                // don't have permission to do this, just ignore
                return new EventDataList();

            // Any reply containing "error", in any case, is treated as a failure and returns an
            // empty list.
            if (results.Content.Contains("error", StringComparison.OrdinalIgnoreCase))
            {
                LogWarning(LogMessageDevice, currentMethod, $"Error fetching events: {results}", gizmo);
                return new EventDataList();
            }

            // Only the data list of the parsed reply is returned.
            EventDataListResponse response = EventDataListResponse.Deserialize(results.Content);

            return response.DataList;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return new EventDataList();
        }
    }

    /// <inheritdoc />
    public async Task<EventQueueInfo> GetEventQueueInfoAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetEventQueueInfoAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        string commandResult = await PerformGETCommand("getEventQueueInfo", gizmo);

        EventQueueInfoResponse response = EventQueueInfoResponse.Deserialize(commandResult);

        return response.Queue;
    }

    /// <inheritdoc />
    public async Task<string> GetFirmwareVersionAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetFirmwareVersionAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        string commandResult = await PerformGETCommand("version", gizmo);

        VersionResponse response = VersionResponse.Deserialize(commandResult);

        return response.ToString();
    }

    /// <inheritdoc />
    public async Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints, Gizmo gizmo)
    {
        string? currentMethod = "GetInputOutputListAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            // Plus devices with firmware 1.1.0 or later are read in batches by
            // GetMultipleInputOutputListAsync; others are read one point per request.
            if (gizmo.IsPlus & VersionHelper.IsVersionGreaterThanOrEqualTo(gizmo.FirmwareVersion, "1.1.0"))
                return await GetMultipleInputOutputListAsync(ioPoints, gizmo);

            InputOutputList list = new (ioPoints, gizmo.SerialNumber);

            foreach (InputType inputType in Enum.GetValues<InputType>())
            {
                // Uses the configured point id for each input type, falling back to the enum's own
                // integer value when the dictionary has no entry.
                int pointId = ioPoints.GetValueOrDefault(inputType, (int)inputType);

                byte value = await GetInputOutputAsync(pointId, gizmo);
                // The first unreadable point stops the loop; it and every later point keep their
                // initial values, yet the list is still marked non-empty below.
                if (value == BadInputValue) break;

                // First throws if the list has no entry for this type; unlike most methods here,
                // the catch rethrows after logging.
                list.IOPoints.First(i => i.Id == inputType).CurrentValue = value;
            }

            list.IsEmpty = false;
            LogInformation(LogMessageDevice, currentMethod, list.ToString(), gizmo);
            return list;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            throw;
        }
    }

    /// <inheritdoc />
    public async Task<NICConfig?> GetNetworkInformation(Gizmo gizmo)
    {
        string? currentMethod = "GetNetworkInformation";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        string commandResult = await PerformGETCommand("getNicConfig", gizmo);

        NetworkInformationResponse response = NetworkInformationResponse.Deserialize(commandResult);

        return response.Network;
    }

    /// <inheritdoc />
    public async Task<HostedConfigParameters32?> GetHostedConfig32Async(Gizmo gizmo)
    {
        string? currentMethod = "GetHostedConfig32Async";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        // Calling for the wrong device kind throws before any request, and nothing here catches
        // it.
        if (gizmo.IsPlus)
            throw new InvalidOperationException($"{currentMethod} called for a EIDC+ device");

        string commandResult = await PerformGETCommand("getOutbound", gizmo);

        HostedConfigResponse32 response = HostedConfigResponse32.Deserialize(commandResult);

        return response.Config;
    }

    /// <inheritdoc />
    public async Task<HostedConfigParametersPlus?> GetHostedConfigPlusAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetHostedConfigPlusAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        // Same guard as the 32 variant with the device kinds swapped.
        if (!gizmo.IsPlus)
            throw new InvalidOperationException($"{currentMethod} called for a eIDC32 device");

        string commandResult = await PerformGETCommand("getOutbound", gizmo);

        HostedConfigResponsePlus response = HostedConfigResponsePlus.Deserialize(commandResult);

        return response.Config;
    }

    /// <inheritdoc />
    public async Task<IDeviceStatus> GetDeviceStatusAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetDeviceStatusAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            bool IsPlus = gizmo.IsPlus;
            string command = IsPlus
                ? "getOutboundStatus"
                : "getOutboundStatus";

            string commandResult = await PerformGETCommand(command, gizmo);

            // An unauthorized device gets a status object built with true, the same form returned
            // when an exception is caught below.
            if (gizmo.Unauthorized)
                return IsPlus
                    ? new DeviceStatusPlus(true)
                    : new DeviceStatus32(true);

            // The reply passes through the device kind's FixMalformedJson before it is
            // deserialized.
            string malformedJson =
                IsPlus
                    ? DeviceStatusPlus.FixMalformedJson(commandResult)
                    : DeviceStatus32.FixMalformedJson(commandResult);

            if (IsPlus)
            {
                DeviceStatusPlus plus = DeviceStatusResponsePlus.Deserialize(malformedJson).Status;
                // The status carries the firmware version already known on the gizmo.
                plus.FirmwareVersion = gizmo.FirmwareVersion;
                return plus;
            }

            return DeviceStatusResponse32.Deserialize(malformedJson).Status;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return gizmo.IsPlus
                ? new DeviceStatusPlus(true)
                : new DeviceStatus32(true);
        }
    }

    /// <inheritdoc />
    public async Task<string> GetPointAsync(int pointId, Gizmo gizmo)
    {
        string? currentMethod = "GetPointAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            // Asks getPoints for the range covering this single point id and returns the raw JSON;
            // an unauthorized device or a failed request returns an empty string.
            string body = IndexRangeQuery.Serialize(new IndexRangeQuery(pointId));
            RESTResponse result = await TryPostCommandAsync("getPoints", body, gizmo.State, gizmo);

            if (gizmo.Unauthorized || !result.Success)
                return string.Empty;

            return result.Content;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return string.Empty;
        }
    }

    /// <inheritdoc />
    public async Task<TimeContract?> GetTimeAsync(Gizmo gizmo)
    {
        string? currentMethod = "GetTimeAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        string commandResult = await PerformGETCommand("getTime", gizmo);

        TimeResponse response = TimeResponse.Deserialize(commandResult);

        return response.Data;
    }

    /// <inheritdoc />
    public async Task<GarbeniaLoginContract?> LoginAsync(LoginData login)
    {
        string? currentMethod = "LoginAsync";
        FullLogging_LogInformation(LogMethod, currentMethod);

        // Declared outside the try so the catch can tell which scheme failed; it stays empty if
        // the failure happens before the URL is parsed.
        string protocol = string.Empty;
        try
        {
            // If an override path is provided, we also require a username/password
            if (login.IsOverridePath || !login.IsCloudHosted)
            {
                if (string.IsNullOrEmpty(login.GarbeniaUrl))
                    throw new Exception(DisplayStrings.Missing_PathToGARBENIA);

                // Only absolute http or https URLs pass.
                if (!Uri.TryCreate(login.GarbeniaUrl, UriKind.Absolute, out Uri? uriResult)
                    || uriResult.Scheme != Uri.UriSchemeHttp && uriResult.Scheme != Uri.UriSchemeHttps)
                    throw new Exception(DisplayStrings.InvalidPathToGARBENIA);
            }

            // validate that we have username password for instance login
            if (string.IsNullOrEmpty(login.UserName)) throw new Exception(DisplayStrings.Required_Username);
            if (string.IsNullOrEmpty(login.Password)) throw new Exception(DisplayStrings.Required_Password);

            // a cloud domain requires the login type to be cloud hosted
            if (!login.IsCloudHosted && login.GarbeniaUrl.Contains("belbetec", StringComparison.OrdinalIgnoreCase))
                throw new Exception(DisplayStrings.Required_CloudHosted);

            // The credentials are serialized once and sent as the form body below.
            string body = Credentials.Serialize(new Credentials(login.UserName, login.Password));

            // clean up the garbenia url, remove /intellim
            string url = login.GarbeniaUrl.ToLower();
            url = url.Replace("/intellim", string.Empty);

            // if the url ends with '/', remove it
            if (url.EndsWith('/'))
                url = url[..^1];

            // The scheme is read from the cleaned URL and then stripped off, leaving "://" plus
            // host and path, so scheme and port can be put back below. An https URL ending in
            // /intellim/ loses that segment and the slash, then gets :18780 after the host and the
            // token path after that.
            Uri uriAddress = new(url);
            protocol = uriAddress.Scheme;
            url = url.Replace(protocol, string.Empty);

            // which port to use?  If https then 18780, otherwise 18779
            int port = protocol.Equals("https", StringComparison.OrdinalIgnoreCase)
                ? 18780
                : 18779;

            string fullUrl = $"{protocol}{url}:{port}/garbenia/ia/access/token";

            // CreateRequest builds the POST; its content is then replaced so the body goes out as
            // UTF-8 application/x-www-form-urlencoded.
            HttpRequestMessage request = CreateRequest(fullUrl, string.Empty, "POST", body);
            request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");

            using HttpResponseMessage responseMessage = await _httpClient.SendAsync(request);

            string result = await responseMessage.Content.ReadAsStringAsync();

            LogInformation(LogMessageContent, currentMethod, "Response", responseMessage.StatusCode);

            // The reply text is deserialized whatever the status code; only the code is logged.
            return GarbeniaLoginContract.Deserialize(result);
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);

            // Only an exception whose message equals DisplayStrings.SSLNotEstablished triggers a
            // retry: the scheme in the stored URL is swapped for the one DeviceProtocol gives, and
            // the whole login runs again with the changed LoginData.
            if (string.Equals(e.Message, DisplayStrings.SSLNotEstablished,
                    StringComparison.OrdinalIgnoreCase))
            {
                // Switch protocol: if we're talking to port 80, try 443, and vice versa.
                string protocolFallback = DeviceProtocol(!protocol.Equals("https", StringComparison.OrdinalIgnoreCase));

                login.GarbeniaUrl = login.GarbeniaUrl.ToLower().Replace(protocol, protocolFallback,
                    StringComparison.OrdinalIgnoreCase);

                // Retry
                return await LoginAsync(login);
            }

            // Other failures come back as a contract holding the error message instead of null.
            return new GarbeniaLoginContract(e.Message);
        }
    }

    /// <inheritdoc />
    public async Task<bool> ResetDatabaseAsync(bool isManaged, Gizmo gizmo)
    {
        string? currentMethod = "ResetDatabaseAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, isManaged, gizmo);

        try
        {
            string body = ResetDatabaseContract.Serialize(new ResetDatabaseContract(isManaged));
            // isManaged is carried to the device in the reset contract; the result is the device's
            // Success flag.
            return await PostSimpleCommandAsync("resetDB", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> RebootAsync(Gizmo gizmo)
    {
        // A bodyless POST; the result is the device's Success flag, or false on any failure.
        return await PostSimpleCommandAsync("reboot", string.Empty, false, gizmo);
    }

    /// <inheritdoc />
    public async Task<bool> ReflashAsync(Gizmo gizmo)
    {
        // The only call in this class that passes ignoreTimeout as true.
        return await PostSimpleCommandAsync("reflash", string.Empty, true, gizmo);
    }

    /// <inheritdoc />
    public async Task<bool> ResetPointEngineAsync(Gizmo gizmo)
    {
        return await PostSimpleCommandAsync("resetPointEngine", string.Empty, false, gizmo);
    }

    /// <inheritdoc />
    public async Task<bool> RefreshCertAsync(Gizmo gizmo)
    {
        string? currentMethod = "RefreshCertAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            // Asks the device to refresh every certificate type.
            string body = NetCertificateRequest.Serialize(new NetCertificateRequest(CertificateDownloadTypes.All));
            return await PostSimpleCommandAsync("refreshCert", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract, Gizmo gizmo)
    {
        string? currentMethod = "SendStartDebuggingCommandAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            string body = SetControllerDebugContract.Serialize(contract);
            return await PostSimpleCommandAsync("setControllerDebug", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SetLockStatusAsync(LockState lockState, Gizmo gizmo)
    {
        string? currentMethod = "SetLockStatusAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, lockState, gizmo);

        try
        {
            string body = DoorLockStatusContract.Serialize(new DoorLockStatusContract(lockState));
            // TryPostCommandAsync recognizes this path and adds the lock, unlock or
            // revert-to-schedule label to the status text.
            return await PostSimpleCommandAsync("door/lockStatus", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SetNetworkInformation(NICConfig networkInfo, Gizmo gizmo)
    {
        string? currentMethod = "SetNetworkInformation";
        FullLogging_LogInformation(LogParam, currentMethod, networkInfo);

        try
        {
            // Only Plus devices take this endpoint; for others the exception becomes a false
            // return with the error recorded on the gizmo.
            if (!gizmo.IsPlus)
                throw new NotSupportedException("REST endpoint not supported on eIDC32 device");

            string body = NICConfig.Serialize(networkInfo);
            return await PostSimpleCommandAsync("setNicConfig", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo)
    {
        string? currentMethod = "SetHostedConfigAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, config, gizmo);

        string body = string.Empty;

        try
        {
            // Save returns the parameters, which are serialized by their runtime type; if they are
            // neither parameter type, body stays empty and the empty body is still posted.
            var parameters = config.Save();

            if (parameters is HostedConfigParametersPlus plus)
                body = HostedConfig.Serialize(plus);
            else if (parameters is HostedConfigParameters32 hosted32)
                body = HostedConfig.Serialize(hosted32);

            return await PostSimpleCommandAsync("setOutbound", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SetTimeAsync(Gizmo gizmo)
    {
        string? currentMethod = "SetTimeAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);
        try
        {
            // Sends the current UTC time together with this machine's local time zone.
            string body = TimeContract.Serialize(new TimeContract(DateTime.UtcNow, TimeZoneInfo.Local));
            return await PostSimpleCommandAsync("setTime", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo)
    {
        string? currentMethod = "SetWebUserAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        try
        {
            // Keeps the gizmo's user name and sends the new password; gizmo.Password itself is not
            // changed here.
            string body =
                SetWebUserContract.Serialize(new SetWebUserContract(gizmo.UserName, newPassword));
            return await PostSimpleCommandAsync("setWebUser", body, false, gizmo);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <inheritdoc />
    public async Task<bool> TogglePointAsync(InputOutput ioPoint, Gizmo gizmo)
    {
        string? currentMethod = "TogglePointAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, ioPoint.Name, gizmo);

        try
        {
            // Sanity Check: If we don't know the current point value query it
            if (!ioPoint.ValuesQueried)
            {
                byte bVal = await GetInputOutputAsync(ioPoint.PointId, gizmo);
                // 255 is BadInputValue, which GetInputOutputAsync also returns for an unauthorized
                // device, so that case throws here and ends as false before the check below.
                if (bVal == 255) throw new Exception("Unable to determine current point value");
                ioPoint.CurrentValue = bVal;
            }

            if (gizmo.Unauthorized)
                return false;

            // we're good, toggle active state
            PointOverride contract = new(ioPoint.PointId);
            // Picks the next state from the current one: an overridden point gets SetValues(0, 0),
            // an active one SetValues(1, 0), and any other SetValues(1, 1).
            if (ioPoint.IsOverridden)
                contract.SetValues(0, 0);
            else if (ioPoint.IsActive)
                contract.SetValues(1, 0);
            else
                contract.SetValues(1, 1);

            string body = PointOverride.Serialize(contract);
            LogDebug(LogMessageDevice, currentMethod, body, gizmo);

            string command = "pointOverride";
            RESTResponse results = await TryPostCommandAsync(command, body, gizmo.State, gizmo);
            if (!results.Success)
                return false;

            // Reads the point again after the override so CurrentValue holds what the device now
            // reports.
            byte currentValue = await GetInputOutputAsync(ioPoint.PointId, gizmo);
            if (currentValue == 255)
                throw new Exception("Unable to determine current point value after toggle");

            ioPoint.CurrentValue = currentValue;

            LogInformation(LogMessageDevice, currentMethod, ioPoint, gizmo);
            return results.Success;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    private static string BaseUrl(ConnectionType state, Gizmo gizmo)
    {
        return DeviceProtocol(state) + "://" + gizmo.IPAddress + "/eidc/";
    }

    /// <summary>
    /// Reads one point's status through singlePointStatus; an unauthorized device, a failed
    /// request, an error reply and an exception all become BadInputValue, so callers can't tell
    /// them apart from the return value.
    /// </summary>
    private async Task<byte> GetInputOutputAsync(int pointId, Gizmo gizmo)
    {
        string? currentMethod = "GetInputOutputAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, pointId, gizmo);

        try
        {
            if (gizmo.Unauthorized)
                // don't have permission to do this, just ignore
                return BadInputValue;

            string body = SinglePoint.Serialize(new SinglePoint(pointId));
            RESTResponse result = await TryPostCommandAsync("singlePointStatus", body, gizmo.State, gizmo);

            if (!result.Success)
                return BadInputValue;

            PointStatusResponse response = PointStatusResponse.Deserialize(result.Content);

            if (response.Success)
                return response.PointStatusValue.Status;

            if (response.HasErrors)
                LogWarning(LogMessage, currentMethod, $"Error fetching point status: {response.Errors}");

            return BadInputValue;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return 0xFF;
        }
    }

    /// <summary>
    /// Reads every configured point in batches of 10 through multiPointStatus, then writes each
    /// returned status onto the matching entry of the list.
    /// </summary>
    private async Task<InputOutputList> GetMultipleInputOutputListAsync(Dictionary<InputType, int> ioPoints,
        Gizmo gizmo)
    {
        string? currentMethod = "GetMultipleInputOutputListAsync";
        FullLogging_LogInformation(LogDevice, currentMethod, gizmo);

        InputOutputList list = new (ioPoints, gizmo.SerialNumber);

        int pointValue = 0;
        int maxNumRecs = 10;
        string command = "multiPointStatus";

        List<IdStatus> processedPoints = new();
        try
        {
            // Ids follow the dictionary's enumeration order; 12 ids go out as requests of 10 and
            // 2.
            List<int> pointIds = ioPoints.Select(kvp => kvp.Value).ToList();

            for (int i = 0; i < pointIds.Count; i += maxNumRecs)
            {
                string body = PointIdList.Serialize(
                    new PointIdList(pointIds.Skip(i).Take(maxNumRecs).ToList()));

                RESTResponse multiResult = await TryPostCommandAsync(command, body, gizmo.State, gizmo);
                // An unauthorized device returns the list as it stands, with nothing mapped and
                // IsEmpty not cleared.
                if (gizmo.Unauthorized) return list;
                if (string.IsNullOrEmpty(multiResult.Content))
                {
                    gizmo.RESTCommandFailed = true;
                    throw new Exception(string.Format(DisplayStrings.NoCommandReponseForDevice, command, gizmo) +
                                        " for Inputs");
                }

                MultiplePointStatusResponse multiResponse = MultiplePointStatusResponse.Deserialize(multiResult.Content);

                // An error in any batch returns the list with no values mapped, since mapping
                // happens only after all batches are in.
                if (multiResponse.HasErrors)
                {
                    LogWarning(LogMessage, currentMethod, $"Error fetching points: {multiResponse.Errors}");
                    return list;
                }

                // Process point data
                processedPoints.AddRange(multiResponse.List.Points);
            }

            // Map values back to the correct input types
            foreach (IdStatus? pointStatus in processedPoints)
            {
                pointValue = pointStatus.Status;
                // Finds the input type whose configured id equals the returned id; the cast keeps
                // only the low 8 bits of the status. A list type missing from ioPoints makes the
                // indexer throw, and an id matching no type makes First throw; both land in the
                // catch, which returns the list with whatever was mapped so far.
                list.IOPoints.First(r => ioPoints[r.Id] == pointStatus.Id).CurrentValue = (byte)pointValue;
            }

            list.IsEmpty = false;
            LogInformation(LogMessageDevice, currentMethod, list, gizmo);
            return list;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return list;
        }
    }

    /// <summary>
    /// Shared path for commands that only report success: sends through TryPostCommandAsync, treats
    /// an empty reply as failure, returns false for an unauthorized device and otherwise the
    /// Success flag of the response's Response; exceptions become false.
    /// </summary>
    private async Task<bool> PostSimpleCommandAsync(string command, string body, bool ignoreTimeout, Gizmo gizmo)
    {
        string? currentMethod = "PostSimpleCommandAsync";
        FullLogging_LogInformation(LogParamDevice, currentMethod, command, gizmo);

        try
        {
            RESTResponse results = await TryPostCommandAsync(command, body, gizmo.State, gizmo, ignoreTimeout);

            if (string.IsNullOrEmpty(results.Content))
            {
                gizmo.RESTCommandFailed = true;
                throw new Exception(string.Format(DisplayStrings.NoCommandReponseForDevice, command, gizmo));
            }

            if (gizmo.Unauthorized)
                return false;

            return results.Response.Success;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <summary>
    /// Sends one GET and retries itself on errors; retryCount counts retries already made and
    /// appears in the status text from the first retry on.
    /// </summary>
    private async Task<RESTResponse> TryGetCommandAsync(string command, ConnectionType state, Gizmo gizmo,
        int retryCount = 0)
    {
        string? currentMethod = "TryGetCommandAsync";
        FullLogging_LogInformation(LogTwoParamsDevice, currentMethod, command, state, gizmo);

        // Times the request until the status arrives; the elapsed time is recorded on the gizmo
        // with the response.
        Stopwatch stopwatch = Stopwatch.StartNew();

        // lookup friendly name from command
        string commandName = GetCommandName(command);

        var commandText = string.Format(DisplayStrings.SendingTheCommand, commandName, gizmo);

        if (retryCount > 0) commandText += $" ({DisplayStrings.Retry} {retryCount})";

        await OnStatusUpdateAsync(currentMethod, commandText);

        RESTResponse restResponse = new RESTResponse
        {
            HTTPMethod = "GET",
            Command = command
        };

        try
        {
            string url = BaseUrl(state, gizmo) + command;

            // Each attempt gets a 10-second cancellation; a cancellation surfaces as an
            // OperationCanceledException rather than an HttpRequestException, so it is retried
            // through the general catch below.
            HttpRequestMessage restRequest = CreateRequest(url, gizmo.GetPassword(state));
            using CancellationTokenSource cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            using HttpResponseMessage httpResponse = await _httpClient.SendAsync(restRequest, cts.Token);

            restResponse.StatusCode = (int)httpResponse.StatusCode;
            stopwatch.Stop();
            restResponse.Content = await httpResponse.Content.ReadAsStringAsync();
            // Swaps BadError for LessBadError so the content parses as JSON.
            if (restResponse.Content.Contains(BadError, StringComparison.OrdinalIgnoreCase))
                restResponse.Content = restResponse.Content.Replace(BadError, LessBadError,
                    StringComparison.OrdinalIgnoreCase);

            if (httpResponse.IsSuccessStatusCode)
            {
                // A success stores the connection type that worked on the gizmo, so later calls
                // passing gizmo.State start with it, such as PlusSerial after a serial-password
                // fallback.
                gizmo.State = state;
                FullLogging_LogInformation(LogMessageDevice, currentMethod, restResponse, gizmo);
                gizmo.Add(restResponse, stopwatch.Elapsed);

                return restResponse;
            }

            LogInformation(LogMessageContent, currentMethod, "Status Code", httpResponse.StatusCode);

            // A 401 over Plus is tried once more with PlusSerial and the same retryCount; a 401 on
            // any other type sets gizmo.Unauthorized and returns the response.
            if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                if (state == ConnectionType.Plus)
                {
                    FullLogging_LogInformation(LogMessageDevice, currentMethod,
                        "Unauthorized, retrying with serial password", gizmo);
                    return
                        await TryGetCommandAsync(command, ConnectionType.PlusSerial, gizmo, retryCount);
                }

                gizmo.Unauthorized = true;
            }

            // Other non-success statuses are recorded and returned without a retry.
            gizmo.Add(restResponse, stopwatch.Elapsed);
            LogWarning(LogMessageDevice, currentMethod,
                $"Unable to proceed with {command} endpoint, received Status Code {httpResponse.StatusCode}", gizmo);

            return restResponse;
        }
        catch (HttpRequestException re)
        {
            stopwatch.Stop();
            gizmo.ErrorMessage = re.Message;
            // A TimeoutException inside the request exception sets gizmo.RESTTimeout.
            if (re.InnerException is TimeoutException)
            {
                gizmo.RESTTimeout = true;
                LogWarning(LogMessageDevice, currentMethod, "Request timed out", gizmo);
            }

            LogException(_logger, currentMethod, gizmo, re);
            // Up to 3 retries: a call starting at 0 makes at most 4 attempts, then returns this
            // attempt's response.
            return retryCount < MaxRetryAttempts
                ? await TryGetCommandAsync(command, state, gizmo, retryCount + 1)
                : restResponse;
        }
        catch (Exception ex)
        {
            stopwatch.Stop();
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return retryCount < MaxRetryAttempts
                ? await TryGetCommandAsync(command, state, gizmo, retryCount + 1)
                : restResponse;
        }
    }

    /// <summary>
    /// POST counterpart of TryGetCommandAsync with the same status text, error handling and retry
    /// limit; it also records the body on the gizmo with each response.
    /// </summary>
    private async Task<RESTResponse> TryPostCommandAsync(string command, string body, ConnectionType state,
        Gizmo gizmo, bool ignoreTimeout = false, int retryCount = 0)
    {
        string? currentMethod = "TryPostCommandAsync";
        FullLogging_LogInformation(LogFourParamsDevice, currentMethod, command, body, state, ignoreTimeout, gizmo);

        Stopwatch stopwatch = Stopwatch.StartNew();

        // lookup friendly name from command
        string commandName = GetCommandName(command);

        // Unlocked is tested before Locked because "unlocked" contains "locked" when compared
        // case-insensitively, so the reverse order would label every unlock as a lock.
        if (command == "door/lockStatus")
        {
            // We need to add additional info to the LockStatus command
            if (body.Contains(LockState.Unlocked.ToString(), StringComparison.OrdinalIgnoreCase))
                commandName += $" ({DisplayStrings.Unlock})";
            else if (body.Contains( LockState.Locked.ToString(), StringComparison.OrdinalIgnoreCase))
                commandName += $" ({DisplayStrings.Lock})";
            else if (body.Contains(LockState.Normal.ToString(), StringComparison.OrdinalIgnoreCase))
                commandName += $" ({DisplayStrings.RevertToSched})";
        }

        var commandText = string.Format(DisplayStrings.SendingTheCommand, commandName, gizmo);

        if (retryCount > 0) commandText += $" ({DisplayStrings.Retry} {retryCount})";

        await OnStatusUpdateAsync(currentMethod, commandText);

        RESTResponse restResponse = new RESTResponse()
        {
            HTTPMethod = "POST",
            Command = command
        };

        try
        {
            string url = BaseUrl(state, gizmo) + command;
            HttpRequestMessage restRequest = CreateRequest(url, gizmo.GetPassword(state), "POST", body);

            // No 10-second token here: without ignoreTimeout the send uses the HttpClient's own
            // timeout, and with it a token from a new CancellationTokenSource that nothing cancels
            // is passed.
            HttpResponseMessage httpResponse = ignoreTimeout
                ? await _httpClient.SendAsync(restRequest, new CancellationTokenSource().Token)
                : await _httpClient.SendAsync(restRequest);

            // Disposes the response after its content is read, on every path out of this block.
            using (httpResponse)
            {
                stopwatch.Stop();

                restResponse.StatusCode = (int)httpResponse.StatusCode;
                restResponse.Content = await httpResponse.Content.ReadAsStringAsync();
                if (restResponse.Content.Contains(BadError, StringComparison.OrdinalIgnoreCase))
                    restResponse.Content = restResponse.Content.Replace(BadError, LessBadError,
                        StringComparison.OrdinalIgnoreCase);

                if (httpResponse.IsSuccessStatusCode)
                {
                    FullLogging_LogInformation(LogMessageDevice, currentMethod, restResponse, gizmo);
                    gizmo.Add(restResponse, body, stopwatch.Elapsed);

                    return restResponse;
                }

                LogInformation(LogMessageContent, currentMethod, "Status Code", httpResponse.StatusCode);

                if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if (state == ConnectionType.Plus)
                    {
                        FullLogging_LogInformation(LogMessageDevice, currentMethod,
                            "Unauthorized, retrying with serial password", gizmo);

                        // The serial-password attempt starts with retryCount back at 0, so it gets
                        // its own full set of retries.
                        return await TryPostCommandAsync(command, body, ConnectionType.PlusSerial, gizmo, ignoreTimeout);
                    }

                    gizmo.Unauthorized = true;
                }

                gizmo.Add(restResponse, body, stopwatch.Elapsed);
                LogWarning(LogMessageDevice, currentMethod,
                    $"Unable to proceed with {command} endpoint, received Status Code {httpResponse.StatusCode}",
                    gizmo);

                return restResponse;
            }
        }
        catch (HttpRequestException re)
        {
            stopwatch.Stop();
            gizmo.ErrorMessage = re.Message;
            if (re.InnerException is TimeoutException)
            {
                gizmo.RESTTimeout = true;
                LogWarning(LogMessageDevice, currentMethod, "Request timed out", gizmo);
            }

            LogException(_logger, currentMethod, gizmo, re);
            // Same limit as GET: at most 4 attempts from a first call at 0, each retry resending
            // the same body.
            return retryCount < MaxRetryAttempts
                ? await TryPostCommandAsync(command, body, state, gizmo, ignoreTimeout, retryCount + 1)
                : restResponse;
        }
        catch (Exception ex)
        {
            stopwatch.Stop();
            gizmo.AddError(ex);
            LogException(_logger, currentMethod, gizmo, ex);
            return retryCount < MaxRetryAttempts
                ? await TryPostCommandAsync(command, body, state, gizmo, ignoreTimeout, retryCount + 1)
                : restResponse;
        }
    }
}
