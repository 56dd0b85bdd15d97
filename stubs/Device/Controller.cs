// Stand-in for one EIDC controller (EIDC Plus or EIDC32) as ZensaVex's Connect.Comms client uses it: REST on 80 and 443
// (/eidc/<cmd>, Basic auth), TCP-over-HTTP on the Plus (/CMD.HTM), TCP port 18777 on the EIDC32, file upload, reflash
// and reboot (it goes away for a moment and comes back). Everything it answers comes from what it was sent.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace Stubs.Device;

sealed class Controller
{
    record Event(int Id, int Type, uint Time, int PointId, byte Old, byte New);
    record Reply(JsonNode? Body, string? Error = null, int Status = 200, bool Restart = false, int? FileSize = null);

    const int DownloadSuccess = 11, OutputOverridden = 36, OutputUnoverridden = 37, DeviceStartup = 1, ReflashSuccessful = 2;
    static readonly JsonSerializerOptions Compact = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static readonly string[] DriverIo = ["CRI", "CRO", "TPR", "IN1", "IN2", "IN3", "IN4", "OC1", "OC2", "RLY", "BUZ", "OC3", "OC4"];

    readonly object _lock = new();
    readonly X509Certificate2 _certificate;
    readonly TimeSpan _rebootDelay;
    readonly DateTime _created = DateTime.UtcNow;
    readonly SemaphoreSlim _running = new(1, 1);
    WebApplication? _web;
    TcpListener? _tcp;
    bool _stopped;

    public required IPAddress Ip { get; init; }
    public required bool IsPlus { get; init; }
    string _mac = "", _version = "", _buildTime = "Jan 01 2025 00:00:00", _password = "", _cardFormat = "long";
    ulong _serial;
    string? _stagedVersion, _stagedBuildTime;
    TimeSpan _clockDelta, _zone;
    int _lastEventId;
    JsonObject _outbound = [], _nic = [], _time = [], _debug = [];
    readonly SortedDictionary<int, JsonObject> _points = [];
    readonly SortedDictionary<int, byte> _status = [];
    readonly List<JsonNode?> _formats = [];
    readonly Dictionary<string, string> _schedules = [];
    readonly List<Event> _events = [];

    Controller(X509Certificate2 certificate, TimeSpan rebootDelay)
    {
        _certificate = certificate;
        _rebootDelay = rebootDelay;
    }

    int EventLimit => IsPlus ? 16000 : 5000;

    /// <summary>Reads "IP[,mac=..][,version=..][,password=..]"; the serial number is the MAC's last three bytes.</summary>
    public static Controller Parse(bool isPlus, string spec, int sameModelCount, X509Certificate2 certificate, TimeSpan rebootDelay)
    {
        var parts = spec.Split(',');
        var options = parts.Skip(1).Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
        if (options.Keys.Except(["mac", "version", "password"]).FirstOrDefault() is { } unknown)
            throw new ArgumentException($"unknown controller option '{unknown}'");

        var serial = (ulong)((isPlus ? 5_000_000 : 1_000_000) + sameModelCount);
        if (options.TryGetValue("mac", out var mac))
        {
            var hex = mac.Replace("-", "").Replace(":", "");
            if (hex.Length != 12 || !hex.StartsWith("0014E4", StringComparison.OrdinalIgnoreCase) ||
                !ulong.TryParse(hex[6..], NumberStyles.HexNumber, null, out serial))
                throw new ArgumentException($"bad MAC '{mac}' (00-14-E4-xx-xx-xx)");
        }

        var controller = new Controller(certificate, rebootDelay) { Ip = IPAddress.Parse(parts[0]), IsPlus = isPlus };
        controller._serial = serial;
        controller._mac = $"00-14-E4-{serial >> 16 & 0xFF:X2}-{serial >> 8 & 0xFF:X2}-{serial & 0xFF:X2}";
        controller._version = options.GetValueOrDefault("version", isPlus ? "1.2.0" : "2.230.7");
        // The Plus's web password is its serial number until setWebUser changes it; the EIDC32's is "admin".
        controller._password = options.GetValueOrDefault("password", isPlus ? serial.ToString(CultureInfo.InvariantCulture) : "admin");
        controller.ResetDatabase("long");
        controller._outbound = isPlus
            ? new JsonObject { ["primaryHostAddress"] = "127.0.0.1", ["primaryPort"] = 18800, ["secondaryHostAddress"] = "", ["secondaryPort"] = 0, ["retryInterval"] = 1, ["maxRandomRetryInterval"] = 600, ["siteKey"] = "", ["bypassCertServer"] = 0 }
            : new JsonObject { ["primaryHostAddress"] = "127.0.0.1", ["primaryPort"] = 18800, ["primarySsl"] = 1, ["secondaryHostAddress"] = "", ["secondaryPort"] = 0, ["secondarySsl"] = 0, ["retryInterval"] = 1, ["maxRandomRetryInterval"] = 600, ["siteKey"] = "", ["enabled"] = 1, ["sslCertVerification"] = 1 };
        controller._nic = new JsonObject { ["dhcpEnabled"] = "false", ["gateway"] = "127.0.0.1", ["subnetMask"] = "255.0.0.0", ["ipAddress"] = controller.Ip.ToString(), ["dnsServer"] = "127.0.0.1", ["tcpPort"] = 18777, ["udpPort"] = 18778, ["udpClientPort"] = 18779 };
        controller._time = new JsonObject { ["time"] = "", ["dstObservance"] = "ignore", ["dstStart"] = new JsonObject(), ["dstEnd"] = new JsonObject(), ["prescaler"] = 0 };
        controller.AddEvent(DeviceStartup);
        return controller;
    }

    public static WebApplication CreateServer(Action<KestrelServerOptions> listen, RequestDelegate handler)
    {
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = [], ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.UseKestrelHttpsConfiguration();
        builder.WebHost.ConfigureKestrel(o =>
        {
            o.Limits.MaxRequestBodySize = null;
            listen(o);
        });
        builder.Services.Configure<HostOptions>(o => o.ShutdownTimeout = TimeSpan.FromSeconds(1));
        var app = builder.Build();
        app.Run(handler);
        return app;
    }

    // One write with a length, so that the app's raw-socket upload client gets headers and body together.
    public static async Task WriteAsync(HttpResponse response, string text, string contentType = "application/json")
    {
        var bytes = Encoding.UTF8.GetBytes(text);
        response.ContentType = contentType;
        response.ContentLength = bytes.Length;
        await response.Body.WriteAsync(bytes);
    }

    public async Task StartAsync()
    {
        await _running.WaitAsync();
        try
        {
            if (!_stopped)
                await ListenAsync();
        }
        finally
        {
            _running.Release();
        }
    }

    async Task ListenAsync()
    {
        _web = CreateServer(o =>
        {
            o.Listen(Ip, 80);
            o.Listen(Ip, 443, l => l.UseHttps(_certificate));
        }, HandleHttpAsync);
        await _web.StartAsync();

        if (!IsPlus)
        {
            _tcp = new TcpListener(Ip, 18777);
            _tcp.Start();
            _ = AcceptTcpAsync(_tcp);
        }
    }

    public async Task StopAsync()
    {
        await _running.WaitAsync();
        _stopped = true;
        await CloseAsync();
        _running.Release();
    }

    async Task CloseAsync()
    {
        _tcp?.Stop();
        _tcp = null;
        if (_web is not null)
            await _web.DisposeAsync();
        _web = null;
    }

    async Task RestartAsync()
    {
        try
        {
            await _running.WaitAsync();
            await CloseAsync();
            _running.Release();
            await Task.Delay(_rebootDelay);
            lock (_lock)
                AddEvent(DeviceStartup);
            await StartAsync();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"Controller {Ip} did not come back after its reboot: {e.Message}");
        }
    }

    async Task HandleHttpAsync(HttpContext context)
    {
        var request = context.Request;
        var path = request.Path.Value ?? "";

        if (path.Equals("/CMD.HTM", StringComparison.OrdinalIgnoreCase))
        {
            // The EIDC32 has no TCP-over-HTTP: empty body. The Plus answers the TCP command in PKG ("01 0000 FFFF CMD data").
            if (!IsPlus)
                return;
            var parts = request.Query["PKG"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 4)
            {
                context.Response.StatusCode = 400;
                return;
            }

            string text;
            lock (_lock)
                text = parts[3] == ".MACADDR" ? _mac.Replace('-', ' ') : "01 FFFF 0000 " + Tcp(parts[3], parts.Length > 4 ? parts[4] : "");
            await WriteAsync(context.Response, $"<DATA>{text}</DATA>", "text/xml");
            return;
        }

        if (!path.StartsWith("/eidc/", StringComparison.OrdinalIgnoreCase))
        {
            context.Response.StatusCode = 404;
            return;
        }

        var command = path["/eidc/".Length..];
        using var buffer = new MemoryStream();
        await request.Body.CopyToAsync(buffer);
        var body = buffer.ToArray();

        string? password = null;
        if (command.Equals("download", StringComparison.OrdinalIgnoreCase) && !IsPlus)
            password = request.Query["password"];
        else if (request.Headers.Authorization.ToString() is { } auth && auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
        {
            try
            {
                var pair = Encoding.Latin1.GetString(Convert.FromBase64String(auth[6..].Trim()));
                password = pair[(pair.IndexOf(':') + 1)..];
            }
            catch (FormatException)
            {
            }
        }

        Reply reply;
        lock (_lock)
        {
            if (password != _password)
                reply = new Reply(null, "Unauthorized", 401);
            else if (command.Equals("download", StringComparison.OrdinalIgnoreCase))
                reply = Download(body);
            else
            {
                JsonNode? json = null;
                try
                {
                    if (body.Length > 0)
                        json = JsonNode.Parse(body, new JsonNodeOptions { PropertyNameCaseInsensitive = true });
                    reply = Rest(command, json);
                }
                catch (Exception e) when (e is JsonException or InvalidOperationException or FormatException)
                {
                    reply = new Reply(null, "Invalid JSON body");
                }
            }
        }

        var envelope = new JsonObject { ["result"] = reply.Error is null, ["cmd"] = command };
        if (reply.Error is not null)
            envelope["errors"] = new JsonObject { ["message"] = reply.Error };
        else if (reply.FileSize is { } fileSize)
            envelope["fileSize"] = fileSize;
        else if (reply.Body is not null)
            envelope["body"] = reply.Body;

        context.Response.StatusCode = reply.Status;
        if (reply.Status == 401 && command.Equals("download", StringComparison.OrdinalIgnoreCase))
        {
            // The upload client looks for a body starting with "401" to retry with the serial-number password.
            await WriteAsync(context.Response, "401 Unauthorized", "text/plain");
            return;
        }

        if (reply.Status == 401)
            context.Response.Headers.WWWAuthenticate = "Basic realm=\"EIDC\"";
        if (reply.Restart)
            context.Response.OnCompleted(() =>
            {
                _ = Task.Run(RestartAsync);
                return Task.CompletedTask;
            });
        var written = envelope.ToJsonString(Compact);
        if (command.Equals("getOutboundStatus", StringComparison.OrdinalIgnoreCase) && reply.Body is JsonObject status)
            written = written.Replace(status.ToJsonString(Compact), RawStatus(status));
        await WriteAsync(context.Response, written);
    }

    // The outbound status as DeviceStatusPlus/DeviceStatus32.FixMalformedJson repair it: the Plus leaves its IP addresses
    // unquoted; the EIDC32 writes "name value" pairs unquoted, the host as IP:port.
    string RawStatus(JsonObject status) => IsPlus
        ? Regex.Replace(status.ToJsonString(Compact), "\"(\\d+(?:\\.\\d+){3})\"", "$1")
        : "{" + string.Join(", ", status.Where(p => p.Key != "hostPort").Select(p =>
            p.Key == "hostIp" ? $"hostIp {p.Value}:{status["hostPort"]}" : $"{p.Key} {p.Value}")) + "}";

    /// <summary>The Wiegand format names and the schedule records (ADS data) that the controller holds.</summary>
    public (List<string?> Formats, List<string> Schedules) Records()
    {
        lock (_lock)
            return (_formats.Select(f => (string?)f?["name"]).ToList(), _schedules.Values.ToList());
    }

    Reply Rest(string command, JsonNode? body)
    {
        switch (command.ToLowerInvariant())
        {
            case "version": return new Reply(new JsonObject { ["version"] = _version, ["buildTime"] = _buildTime });
            case "getcardformat": return new Reply(new JsonObject { ["cardFormat"] = _cardFormat });
            case "getdeviceid": return new Reply(new JsonObject { ["deviceID"] = 1 });
            case "getoutbound": return new Reply(_outbound.DeepClone());
            case "setoutbound":
                // The controller keeps its ports in 16 bits and refuses others.
                if (new[] { "primaryPort", "secondaryPort" }.Any(k => body?[k] is { } port && Int(port) is < 0 or > 65535))
                    return new Reply(null, "ports must be 0-65535");
                return Merge(_outbound, body);
            case "getoutboundstatus": return new Reply(OutboundStatus());
            case "getnicconfig": return new Reply(new JsonObject(_nic.Where(p => p.Key.EndsWith("Port") == false).Select(p => KeyValuePair.Create(p.Key, p.Value?.DeepClone()))));
            case "setnicconfig": return Merge(_nic, body);
            case "gettime": return new Reply(CurrentTime());
            case "settime": return SetTime(body);
            case "getcontrollerdebug": return new Reply(_debug.DeepClone());
            case "setcontrollerdebug":
                _debug = body as JsonObject ?? [];
                return new Reply(null);
            case "heartbeat": return new Reply(null);
            case "setwebuser":
                if (body?["password"]?.GetValue<string>() is not { Length: > 0 } newPassword)
                    return new Reply(null, "password is required");
                _password = newPassword;
                return new Reply(null);

            case "getpoints":
                var start = Int(body?["startIndex"]);
                var count = Math.Max(1, Int(body?["numRecords"]));
                return new Reply(new JsonObject { ["points"] = new JsonArray(_points.Where(p => p.Key >= start).Take(count).Select(p => (JsonNode)p.Value.DeepClone()).ToArray()) });
            case "addpoints":
                if (body?["points"] is not JsonArray { Count: > 0 } points || points.Any(p => p is not JsonObject o || o["pointId"] is null || o["type"] is null))
                    return new Reply(null, "points with pointId and type are required");
                foreach (var point in points.Cast<JsonObject>())
                {
                    var copy = (JsonObject)point.DeepClone();
                    copy.Remove("$type");
                    _points[Int(copy["pointId"])] = copy;
                }
                AddDriverIo();
                return new Reply(null);
            case "clearpoints":
                _points.Clear();
                _status.Clear();
                return new Reply(null);
            case "resetpointengine":
                foreach (var id in _status.Keys.ToList())
                    _status[id] = 0;
                return new Reply(null);
            case "singlepointstatus":
                var pointId = Int(body?["pointId"]);
                return _status.TryGetValue(pointId, out var status)
                    ? new Reply(new JsonObject { ["pointId"] = pointId, ["status"] = status })
                    : new Reply(null, $"Point {pointId} not found");
            case "multipointstatus":
                var ids = (body?["pointIds"] as JsonArray ?? []).Select(Int).ToList();
                if (ids.FirstOrDefault(id => !_status.ContainsKey(id), -1) is var missing and >= 0)
                    return new Reply(null, $"Point {missing} not found");
                return new Reply(new JsonObject { ["points"] = new JsonArray(ids.Select(id => (JsonNode)new JsonObject { ["id"] = id, ["status"] = _status[id] }).ToArray()) });
            case "pointoverride":
                var overrideIds = (body?["pointIds"] as JsonArray ?? []).Select(Int).ToList();
                if (overrideIds.Count == 0 || overrideIds.Any(id => !_status.ContainsKey(id)))
                    return new Reply(null, "pointIds must name known points");
                foreach (var id in overrideIds)
                    Override(id, Int(body?["status"]) != 0, Int(body?["value"]) != 0);
                return new Reply(null);
            case "door/lockstatus":
                var lockState = body?["status"]?.GetValue<string>()?.ToLowerInvariant();
                var relay = _points.Values.FirstOrDefault(p => (string?)p["type"] == "IDCDRIVER")?["RLY"] is { } r ? Int(r) : 14;
                if (!_status.ContainsKey(relay))
                    return new Reply(null, "No door relay defined");
                switch (lockState)
                {
                    case "lock" or "locked": Override(relay, true, false); break;
                    case "open" or "unlock" or "unlocked": Override(relay, true, true); break;
                    case "schedule" or "normal" or "reverttoschedule": Override(relay, false, false); break;
                    default: return new Reply(null, $"Unknown lock status '{lockState}'");
                }
                return new Reply(new JsonObject { ["status"] = lockState, ["duration"] = 0 });

            case "geteventqueueinfo":
                return new Reply(new JsonObject { ["newestIndex"] = _lastEventId, ["oldestIndex"] = OldestEventIndex(), ["numberOfEvents"] = _events.Count });
            case "requesteventdata":
                var wanted = (body?["eventIds"] as JsonArray ?? []).Select(Int).ToHashSet();
                return new Reply(new JsonObject
                {
                    ["events"] = new JsonArray(_events.Where(e => wanted.Contains(e.Id)).Select(e => (JsonNode)new JsonObject
                    {
                        ["eventId"] = e.Id, ["eventType"] = e.Type, ["time"] = e.Time, ["pointId"] = e.PointId, ["newStatus"] = e.New,
                        ["oldStatus"] = e.Old, ["triggerId"] = 0, ["siteCode"] = 0, ["cardCode"] = 0, ["apbZoneId"] = 0
                    }).ToArray())
                });
            case "resetevents":
                _events.Clear();
                return new Reply(null);

            case "addformats":
                if (body?["credentialFormats"] is not JsonArray formats)
                    return new Reply(null, "credentialFormats is required");
                _formats.AddRange(formats.Select(f => f?.DeepClone()));
                return new Reply(null);
            case "clearformats":
                _formats.Clear();
                return new Reply(null);
            case "clearschedules":
                _schedules.Clear();
                return new Reply(null);
            case "clearcards" or "clearholidays" or "clearprivileges":
                return new Reply(null);
            case "resetdb":
                ResetDatabase(Int(body?["cardformat"]) == 0 ? "short" : "long");
                return new Reply(null);

            case "reboot":
                return new Reply(null, Restart: true);
            case "reflash":
                if (_stagedVersion is not null)
                {
                    _version = _stagedVersion;
                    _buildTime = _stagedBuildTime ?? _buildTime;
                    _stagedVersion = null;
                    AddEvent(ReflashSuccessful);
                }
                return new Reply(null, Restart: true);
            case "refreshcert":
                return new Reply(null);
            default:
                return new Reply(null, $"Unknown command '{command}'", 404);
        }
    }

    // The upload: the Plus sends a 24-byte header (file type, database type, CRC-16/MODBUS of the data, sub type) before
    // the data; the EIDC32 sends the data alone. A firmware image names its version in a "VERSION=x.y.z" line and its
    // model in a "MODEL=EIDC+|EIDC32" line.
    Reply Download(byte[] body)
    {
        var data = body;
        if (IsPlus)
        {
            if (body.Length < 24)
                return new Reply(null, "File header missing");
            data = body[24..];
            if ((body[2] | body[3] << 8) != Crc16(data))
                return new Reply(null, "CRC mismatch");
        }

        if (!IsPlus || body[0] == 2)
        {
            var text = Encoding.ASCII.GetString(data);
            // An image made for the other model is refused.
            if (Regex.Match(text, @"^MODEL=(.+?)\r?$", RegexOptions.Multiline) is { Success: true } model && model.Groups[1].Value != (IsPlus ? "EIDC+" : "EIDC32"))
                return new Reply(null, "Image is for another model");
            if (Regex.Match(text, @"^VERSION=(\d+(?:\.\d+)+)\r?$", RegexOptions.Multiline) is { Success: true } version)
            {
                _stagedVersion = version.Groups[1].Value;
                _stagedBuildTime = Regex.Match(text, @"^BUILDTIME=(.+?)\r?$", RegexOptions.Multiline) is { Success: true } b ? b.Groups[1].Value : null;
            }
        }

        AddEvent(DownloadSuccess);
        return new Reply(null, FileSize: body.Length);
    }

    static ushort Crc16(byte[] data)
    {
        ushort crc = 0xFFFF;
        foreach (var b in data)
        {
            crc ^= b;
            for (var i = 0; i < 8; i++)
                crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
        }

        return crc;
    }

    // TCP commands: "CMD data" in, "CMD data" out (the EIDC32 on port 18777, the Plus through CMD.HTM).
    string Tcp(string command, string data)
    {
        switch (command.ToUpperInvariant())
        {
            case "QRY":
                var (major, minor, build) = VersionParts();
                string Board(int type) => $"{type:X2}0100{major:X2}{minor:X2}";
                // device id, device type (physical), signature, web enabled, serial (6 bytes), 2 boards, build number
                return $"HI! 000101000001{_serial:X12}02{Board(IsPlus ? 3 : 2)}{Board(IsPlus ? 3 : 1)}{build:X2}";
            case "GNI":
                return "NET " + NetData();
            case "SNI":
                if (data.Length < 38 || !data[..38].All(Uri.IsHexDigit))
                    return "NAK";
                _nic["dhcpEnabled"] = data[..2] != "00" ? "true" : "false";
                _nic["gateway"] = Address(data[2..10]);
                _nic["subnetMask"] = Address(data[10..18]);
                _nic["ipAddress"] = Address(data[18..26]);
                _nic["tcpPort"] = Convert.ToInt32(data[26..30], 16);
                _nic["udpPort"] = Convert.ToInt32(data[30..34], 16);
                _nic["udpClientPort"] = Convert.ToInt32(data[34..38], 16);
                return "NET " + NetData();
            case "EVR":
                return "EVT " + EventRecord(data.Equals("FFFE", StringComparison.OrdinalIgnoreCase) ? OldestEventIndex() : _lastEventId);
            case "EVL":
                return int.TryParse(data, NumberStyles.HexNumber, null, out var index) ? "EVT " + EventRecord(index) : "NAK";
            case "ADS":
                if (data.Length < 8)
                    return "NAK";
                _schedules[data[4..8]] = data;
                return "CNF " + data[..8];
            default:
                return "NAK";
        }
    }

    async Task AcceptTcpAsync(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException)
            {
                return;
            }

            _ = ServeTcpAsync(client);
        }
    }

    // One command per connection: "01 0000 FFFF CMD data\r\0" in, "01 FFFF 0000 CMD data\r\0" out in one write.
    async Task ServeTcpAsync(TcpClient client)
    {
        using (client)
        using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
        {
            try
            {
                var stream = client.GetStream();
                var buffer = new byte[256];
                var length = 0;
                while (length < buffer.Length && Array.IndexOf(buffer, (byte)'\r', 0, length) < 0 && Array.IndexOf(buffer, (byte)0, 0, length) < 0)
                {
                    var read = await stream.ReadAsync(buffer.AsMemory(length), timeout.Token);
                    if (read == 0)
                        break;
                    length += read;
                }

                var parts = Encoding.ASCII.GetString(buffer, 0, length).TrimEnd('\0', '\r', '\n').Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 4)
                    return;

                string reply;
                lock (_lock)
                    reply = Tcp(parts[3], parts.Length > 4 ? parts[4] : "");
                var bytes = Encoding.ASCII.GetBytes($"01 FFFF 0000 {reply}\r\0");
                await stream.WriteAsync(bytes.AsMemory(0, Math.Min(bytes.Length, 256)), timeout.Token);
                client.Client.Shutdown(SocketShutdown.Send);
                while (await stream.ReadAsync(buffer, timeout.Token) > 0)
                {
                }
            }
            catch (Exception e) when (e is IOException or SocketException or OperationCanceledException)
            {
            }
        }
    }

    void ResetDatabase(string cardFormat)
    {
        _cardFormat = cardFormat;
        _points.Clear();
        _status.Clear();
        _formats.Clear();
        _schedules.Clear();
        _points[1] = new JsonObject
        {
            ["type"] = "IDCDRIVER", ["index"] = 0, ["recordInfo"] = 1, ["deviceId"] = 300, ["pointId"] = 1, ["pointRefNo"] = 0, ["pointDriver"] = 0,
            ["iPointFlag"] = 0x8100, ["iPointStatus"] = 0, ["iPointTick"] = 38, ["CRI"] = 18, ["CRO"] = 19, ["TPR"] = 11, ["IN1"] = 7, ["IN2"] = 8,
            ["IN3"] = 9, ["IN4"] = 10, ["OC1"] = 12, ["OC2"] = 13, ["RLY"] = 14, ["BUZ"] = 15, ["OC3"] = 16, ["OC4"] = 17
        };
        // The points the driver names, typed as the app reads them: reader ports (in, out), tamper, local inputs
        // (reference 11-14) and local outputs (reference 16-21).
        for (var i = 0; i < DriverIo.Length; i++)
        {
            var id = Int(_points[1][DriverIo[i]]);
            _points[id] = new JsonObject
            {
                ["type"] = i < 2 ? "READERPORT" : i == 2 ? "LOCALTAMPER" : i < 7 ? "LOCALINPUT" : "LOCALOUTPUT",
                ["index"] = id, ["deviceId"] = 300, ["pointId"] = id, ["pointRefNo"] = i < 3 ? 0 : i < 7 ? i + 8 : i + 9
            };
            if (i < 2)
                _points[id]!["readerDirection"] = i;
        }
        AddDriverIo();
    }

    // Every point has a status; so have the inputs and outputs that the driver point (IDCDRIVER) names.
    void AddDriverIo()
    {
        foreach (var (id, point) in _points)
        {
            _status.TryAdd(id, (byte)0);
            if ((string?)point["type"] == "IDCDRIVER")
                foreach (var name in DriverIo.Where(n => point[n] is not null))
                    _status.TryAdd(Int(point[name]), (byte)0);
        }
    }

    // Status bits as the app reads them: 0x80 final value, 0x20 override value, 0x10 override flag, 0x01 input value.
    void Override(int pointId, bool overridden, bool value)
    {
        var old = _status[pointId];
        var now = (byte)(old & ~0xB0);
        if (overridden)
            now |= (byte)(0x10 | (value ? 0xA0 : 0));
        else if ((now & 0x01) != 0)
            now |= 0x80;
        _status[pointId] = now;
        AddEvent(overridden ? OutputOverridden : OutputUnoverridden, pointId, old, now);
    }

    void AddEvent(int type, int pointId = 0, byte old = 0, byte now = 0)
    {
        _lastEventId = _lastEventId % (EventLimit - 1) + 1;
        _events.Add(new Event(_lastEventId, type, (uint)(DateTimeOffset.UtcNow + _clockDelta).ToUnixTimeSeconds(), pointId, old, now));
        if (_events.Count > 1000)
            _events.RemoveAt(0);
    }

    // Like the controller's queue pointers: the newest event and the slot before the oldest one.
    int OldestEventIndex() => _events.Count == 0 ? _lastEventId : _events[0].Id - 1;

    string EventRecord(int index)
    {
        var e = _events.FirstOrDefault(e => e.Id == index) ?? new Event(index, 0, 0, 0, 0, 0);
        return $"{e.PointId:X4}{e.Time:X8}{e.Id:X4}{e.Type:X4}{e.Old:X2}{e.New:X2}{0:X4}{0:X8}{0:X8}{0:X2}";
    }

    JsonObject OutboundStatus()
    {
        var host = IPAddress.TryParse((string?)_outbound["primaryHostAddress"], out var address) ? address.ToString() : "0.0.0.0";
        var status = new JsonObject
        {
            ["_bUsingPrimary"] = 1, ["_retryCount"] = 0, ["_obTimer"] = 0, ["currentTick"] = (long)(DateTime.UtcNow - _created).TotalMilliseconds,
            ["_obState"] = IsPlus ? 0 : 1, ["_obSocket"] = -1, ["hostIp"] = host, ["hostPort"] = Int(_outbound["primaryPort"]),
            ["dnsServer"] = (string?)_nic["dnsServer"], ["retryInterval"] = Int(_outbound["retryInterval"]), ["HAL connection"] = 0
        };
        if (IsPlus)
            status["_obTargetState"] = 0;
        else
        {
            status["disabled"] = Int(_outbound["enabled"]) == 0 ? 1 : 0;
            status["targetState"] = 0;
        }

        return status;
    }

    // setTime sends a clock time with its zone offset; the controller's clock runs on from it.
    Reply SetTime(JsonNode? body)
    {
        if (!DateTimeOffset.TryParse(body?["time"]?.GetValue<string>(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
            return new Reply(null, "time is required (yyyy-MM-ddTHH:mm:ss+hh:mm)");
        _clockDelta = time.UtcDateTime - DateTime.UtcNow;
        _zone = time.Offset;
        return Merge(_time, body);
    }

    JsonObject CurrentTime()
    {
        var body = (JsonObject)_time.DeepClone();
        body["time"] = (DateTimeOffset.UtcNow + _clockDelta).ToOffset(_zone).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        return body;
    }

    // What is set is read back: known keys of the stored object take the values sent.
    static Reply Merge(JsonObject target, JsonNode? body)
    {
        if (body is not JsonObject source)
            return new Reply(null, "A JSON object body is required");
        foreach (var (key, value) in source)
            if (target.Select(p => p.Key).FirstOrDefault(k => k.Equals(key, StringComparison.OrdinalIgnoreCase)) is { } known)
                target[known] = value?.DeepClone();
        return new Reply(null);
    }

    static int Int(JsonNode? node) => node switch
    {
        JsonValue v when v.TryGetValue<int>(out var i) => i,
        JsonValue v when v.TryGetValue<string>(out var s) && int.TryParse(s, out var i) => i,
        JsonValue v when v.TryGetValue<bool>(out var b) => b ? 1 : 0,
        _ => 0
    };

    (int Major, int Minor, int Build) VersionParts()
    {
        var parts = _version.Split('.').Select(p => int.TryParse(p, out var n) ? Math.Clamp(n, 0, 255) : 0).Concat([0, 0, 0]).ToArray();
        return (parts[0], parts[1], parts[2]);
    }

    // NET data as CmdNetworkInfo parses it: DHCP, gateway, mask (bytes low first), TCP, UDP and UDP client ports.
    string NetData() =>
        ((string?)_nic["dhcpEnabled"] == "true" ? "01" : "00") + Hex((string?)_nic["gateway"]) + Hex((string?)_nic["subnetMask"]) +
        $"{Int(_nic["tcpPort"]):X4}{Int(_nic["udpPort"]):X4}{Int(_nic["udpClientPort"]):X4}";

    static string Hex(string? address) =>
        IPAddress.TryParse(address, out var ip) && ip.AddressFamily == AddressFamily.InterNetwork
            ? Convert.ToHexString(ip.GetAddressBytes().Reverse().ToArray())
            : "00000000";

    static string Address(string hex) => new IPAddress(Convert.FromHexString(hex).Reverse().ToArray()).ToString();
}
