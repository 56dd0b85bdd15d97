// Stand-in for what ZensaVex talks to: EIDC controllers (see Controller.cs), the cloud sign-in server and the
// registration server that serves firmware and certificates. Loopback only, state kept in memory.
using System.Diagnostics;
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;

namespace Stubs.Device;

public sealed class DeviceStandIn : IDisposable
{
    const string Usage =
        "usage: Device [--plus IP[,mac=00-14-E4-..][,version=1.2.0][,password=..]]... [--eidc32 IP[,...]]...\n" +
        "              [--account user:password:role[:integrator]]... [--signin IP] [--registration IP:PORT]\n" +
        "              [--registration-folder DIR] [--reboot-seconds N]";

    readonly List<Controller> _controllers = [];
    readonly List<Func<Controller>> _makeControllers = [];
    readonly List<WebApplication> _servers = [];
    readonly List<(string User, string Password, string Role, bool Integrator)> _accounts = [];
    string _registrationFolder = Path.Combine(AppContext.BaseDirectory, "registration");
    FileStream? _portsLock;
    X509Certificate2? _root;
    const string RootSubject = "CN=ZensaVex device stand-in root";

    public static int Main(string[] args)
    {
        DeviceStandIn standIn;
        try
        {
            standIn = Start(args);
        }
        catch (Exception e) when (e is ArgumentException or FormatException)
        {
            Console.Error.WriteLine(e.Message + "\n" + Usage);
            return 2;
        }

        using (standIn)
        {
            using var done = new ManualResetEventSlim();
            using var sigInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; done.Set(); });
            using var sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; done.Set(); });
            Console.WriteLine("Device stand-in running; Ctrl+C stops it.");
            done.Wait();
        }

        return 0;
    }

    /// <summary>Starts the controllers, the sign-in server and the registration server named by <paramref name="args"/>.</summary>
    public static DeviceStandIn Start(string[] args)
    {
        var standIn = new DeviceStandIn();
        try
        {
            standIn._portsLock = LockPorts();
            standIn.StartAsync(args).GetAwaiter().GetResult();
            return standIn;
        }
        catch
        {
            standIn.Dispose();
            throw;
        }
    }

    async Task StartAsync(string[] args)
    {
        var specs = new List<(bool IsPlus, string Spec)>();
        var signIn = IPAddress.Loopback;
        var registration = new IPEndPoint(IPAddress.Loopback, 18443);
        var rebootDelay = TimeSpan.FromSeconds(3);

        for (var i = 0; i < args.Length; i++)
        {
            var value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException($"{args[i]} needs a value");
            switch (args[i++])
            {
                case "--plus": specs.Add((true, value)); break;
                case "--eidc32": specs.Add((false, value)); break;
                case "--signin": signIn = IPAddress.Parse(value); break;
                case "--registration": registration = IPEndPoint.Parse(value); break;
                case "--registration-folder": _registrationFolder = Path.GetFullPath(value); break;
                case "--reboot-seconds": rebootDelay = TimeSpan.FromSeconds(double.Parse(value, CultureInfo.InvariantCulture)); break;
                case "--account":
                    var parts = value.Split(':');
                    if (parts.Length is < 3 or > 4) throw new ArgumentException($"bad account '{value}'");
                    _accounts.Add((parts[0], parts[1], parts[2], parts.Length == 4 && parts[3] == "integrator"));
                    break;
                default: throw new ArgumentException($"unknown argument '{args[i - 1]}'");
            }
        }

        var addresses = specs.Select(s => IPAddress.Parse(s.Spec.Split(',')[0])).Append(signIn).Append(registration.Address);
        if (addresses.Any(a => !IPAddress.IsLoopback(a)))
            throw new ArgumentException("the stand-in only listens on loopback addresses");

        var certificate = CreateCertificate(addresses);
        foreach (var (isPlus, spec) in specs)
        {
            var sameModelCount = _controllers.Count(c => c.IsPlus == isPlus);
            _makeControllers.Add(() => Controller.Parse(isPlus, spec, sameModelCount, certificate, rebootDelay));
            _controllers.Add(_makeControllers[^1]());
        }

        foreach (var controller in _controllers)
            await controller.StartAsync();

        _servers.Add(Controller.CreateServer(o =>
        {
            o.Listen(signIn, 18779);
            o.Listen(signIn, 18780, l => l.UseHttps(certificate));
        }, SignInAsync));
        _servers.Add(Controller.CreateServer(o => o.Listen(registration, l => l.UseHttps(certificate)), RegistrationAsync));
        foreach (var server in _servers)
            await server.StartAsync();
    }

    /// <summary>Stops everything the stand-in started.</summary>
    public void Stop()
    {
        foreach (var controller in _controllers)
            controller.StopAsync().GetAwaiter().GetResult();
        foreach (var server in _servers)
            server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        _controllers.Clear();
        _servers.Clear();
        if (_root is not null)
        {
            using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(_root);
            _root = null;
        }
        _portsLock?.Dispose();
        _portsLock = null;
    }

    // The ports are fixed, so one stand-in runs at a time on this machine: another (say a test process running beside
    // this one) waits here until the one before it stops.
    static FileStream LockPorts()
    {
        var path = Path.Combine(Path.GetTempPath(), "zensavex-device-stand-in.lock");
        for (var waited = Stopwatch.StartNew(); ; Thread.Sleep(100))
        {
            try
            {
                return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException) when (waited.Elapsed < TimeSpan.FromMinutes(10))
            {
            }
        }
    }

    public void Dispose() => Stop();

    /// <summary>The Wiegand format names and schedule records that the controller at <paramref name="ip"/> holds.</summary>
    /// <summary>Puts a controller back as it was started: a new one in its place, with its first state.</summary>
    public void Restore(string ip)
    {
        var index = _controllers.FindIndex(c => c.Ip.ToString() == ip);
        _controllers[index].StopAsync().GetAwaiter().GetResult();
        _controllers[index] = _makeControllers[index]();
        _controllers[index].StartAsync().GetAwaiter().GetResult();
    }

    public (List<string?> Formats, List<string> Schedules) Records(string ip) => _controllers.Single(c => c.Ip.ToString() == ip).Records();

    // Sign-in: POST /garbenia/ia/access/token with username=..&password=.. (form), as DeviceRestClient.LoginAsync sends it.
    async Task SignInAsync(HttpContext context)
    {
        if (!HttpMethods.IsPost(context.Request.Method) ||
            !string.Equals(context.Request.Path.Value, "/garbenia/ia/access/token", StringComparison.OrdinalIgnoreCase) ||
            !context.Request.HasFormContentType)
        {
            context.Response.StatusCode = 404;
            return;
        }

        var form = await context.Request.ReadFormAsync();
        var user = form["username"].ToString();
        var password = form["password"].ToString();
        var index = _accounts.FindIndex(a => string.Equals(a.User, user, StringComparison.OrdinalIgnoreCase) && a.Password == password);

        var reply = new JsonObject { ["token"] = "", ["userId"] = 0, ["role"] = "", ["error"] = "Invalid username or password", ["isIntegrator"] = false };
        if (index >= 0)
        {
            reply["token"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            reply["userId"] = index + 1;
            reply["role"] = _accounts[index].Role;
            reply["error"] = "";
            reply["isIntegrator"] = _accounts[index].Integrator;
        }
        else
        {
            context.Response.StatusCode = 401;
        }

        await Controller.WriteAsync(context.Response, reply.ToJsonString());
    }

    // Registration server: GET /firmware/<file> (also /eidc32firmware/<file>) from the folder. A <name>.zip is built from
    // the folder <name>/ and a <name>.der from <name>.pem when the file itself is not there.
    async Task RegistrationAsync(HttpContext context)
    {
        var path = context.Request.Path.Value ?? "";
        var slash = path.IndexOf('/', 1);
        var folder = slash > 0 ? path[..(slash + 1)] : "";
        var name = slash > 0 ? path[(slash + 1)..] : "";
        byte[]? data = null;

        if (HttpMethods.IsGet(context.Request.Method) && folder is "/firmware/" or "/eidc32firmware/" &&
            name.Length > 0 && name == Path.GetFileName(name) && !name.StartsWith('.'))
        {
            var file = Path.Combine(_registrationFolder, name);
            var stem = Path.Combine(_registrationFolder, Path.GetFileNameWithoutExtension(name));
            if (File.Exists(file))
                data = await File.ReadAllBytesAsync(file);
            else if (name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) && Directory.Exists(stem))
                data = Zip(stem);
            else if (name.EndsWith(".der", StringComparison.OrdinalIgnoreCase) && File.Exists(stem + ".pem"))
                data = X509Certificate2.CreateFromPem(await File.ReadAllTextAsync(stem + ".pem")).RawData;
        }

        if (data is null)
        {
            context.Response.StatusCode = 404;
            return;
        }

        context.Response.ContentType = "application/octet-stream";
        context.Response.ContentLength = data.Length;
        await context.Response.Body.WriteAsync(data);
    }

    static byte[] Zip(string folder)
    {
        using var memory = new MemoryStream();
        using (var zip = new ZipArchive(memory, ZipArchiveMode.Create))
        {
            foreach (var file in Directory.GetFiles(folder).Order(StringComparer.Ordinal))
            {
                var entry = zip.CreateEntry(Path.GetFileName(file));
                entry.LastWriteTime = new DateTimeOffset(2025, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using var stream = entry.Open();
                stream.Write(File.ReadAllBytes(file));
            }
        }

        return memory.ToArray();
    }

    // The servers' certificate is issued by a root of the stand-in's own, which it adds to the current user's trusted
    // roots while it runs (as `dotnet dev-certs https --trust` does for its certificate), so that a client validating
    // certificates, like the app's registration client, accepts it. .NET on Linux trusts that store
    // (~/.dotnet/corefx/cryptography/x509stores/root) when it builds a chain. A root left by a stand-in that was killed
    // goes first (the ports lock is held, so no other stand-in is running).
    X509Certificate2 CreateCertificate(IEnumerable<IPAddress> addresses)
    {
        using var rootKey = RSA.Create(2048);
        var rootRequest = new CertificateRequest(RootSubject, rootKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        rootRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        rootRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
        using var root = rootRequest.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-2), DateTimeOffset.UtcNow.AddYears(6));
        using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            store.Open(OpenFlags.ReadWrite);
            store.RemoveRange(store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, RootSubject, false));
            _root = X509CertificateLoader.LoadCertificate(root.RawData);
            store.Add(_root);
        }

        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest("CN=ZensaVex device stand-in", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddDnsName("localhost");
        foreach (var address in addresses.Distinct())
            names.AddIpAddress(address);
        request.CertificateExtensions.Add(names.Build());
        using var certificate = request.Create(root, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5), RandomNumberGenerator.GetBytes(8));
        return X509CertificateLoader.LoadPkcs12(certificate.CopyWithPrivateKey(rsa).Export(X509ContentType.Pkcs12), null);
    }
}
