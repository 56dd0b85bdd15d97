using System.Net;
using System.Text;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.TCP;
using Microsoft.Extensions.Logging.Abstractions;

namespace Connect.Comms.Tests;

public class CommsTests
{
    // HI! payload: device id 012C, type 01, signature ABCD, web 01, serial 5,000,000, two boards (firmware 2.5), build 07
    const string HiData = "012C01ABCD010000004C4B4002" + "0101000205" + "0201000205" + "07";

    /// <summary>
    /// The serial number is also the fallback password that
    /// UnauthorizedPlusIsRetriedWithTheSerialNumberAsPassword expects: admin:5000000.
    /// </summary>
    static Device Plus(string password = "secret") => new() { IPAddress = "127.0.0.2", SerialNumber = "5000000", Password = password };

    static Device Eidc32() => new() { IPAddress = "127.0.0.3", SerialNumber = "1000000", Password = "secret" };

    static HttpResponseMessage Reply(string body, HttpStatusCode status = HttpStatusCode.OK) => new(status) { Content = new StringContent(body) };

    const string VersionReply = """{"result":true,"cmd":"version","body":{"version":"1.4.2","buildTime":"Jan 02 2026"}}""";

    static DeviceRestClient RestClient(FakeController controller) => new(NullLogger<DeviceRestClient>.Instance, controller);

    /// <summary>
    /// Both REST clients answer every request with an empty body, so only the TCP fake decides what
    /// these tests see.
    /// </summary>
    static ConnectionManager Manager(ITCPCommander tcp) => new(NullLogger<ConnectionManager>.Instance, RestClient(new FakeController(_ => Reply(""))), tcp,
        new Registration(NullLogger<Registration>.Instance), new FirmwareHandler(NullLogger<FirmwareHandler>.Instance, RestClient(new FakeController(_ => Reply("")))));

    [Fact]
    public async Task QueryIsFramedForTheControllerAndItsHiReplyParsesIntoQueryInfo()
    {
        var controller = new FakeController(_ => Reply($"<DATA>01 FFFF 0000 HI! {HiData}</DATA>"));
        var commander = new TCPCommander(NullLogger<TCPCommander>.Instance, controller);

        var response = await commander.QueryAsync(Plus().Gizmo);
        var info = new QueryInfo(response.Data);

        // Only the prefix is checked, so the KEY value may vary. The request frame reads 0000 then
        // FFFF, and the reply frame above has the two swapped.
        Assert.StartsWith("http://127.0.0.2/CMD.HTM?CMD=QRY&PKG=01+0000+FFFF+QRY+00&KEY=", controller.Requests[0].RequestUri!.ToString());
        Assert.Equal("HI!", response.ResponseCommand);
        Assert.Equal(DeviceType.Physical, info.DeviceType);
        Assert.Equal(5_000_000UL, info.SerialNumber);
        // The first board's firmware 2.5 plus build 07 joins to 2.5.7.
        Assert.Equal("2.5.7", $"{info.Boards[0]}.{info.BuildNumber}");
        Assert.Equal("00-14-E4-4C-4B-40", ConnectionManager.ConvertSerialToMACAddress(info.SerialNumber));
    }

    [Fact]
    public async Task NetReplyParsesIntoTheNetworkInformation()
    {
        // DHCP off, gateway 192.168.1.1, mask 255.255.255.0 (bytes in device order), ports 18777, 18778, 18779
        var tcp = new FakeTcp(new CommandResponse(true, "00" + "0101A8C0" + "00FFFFFF" + "4959" + "495A" + "495B", "", "NET"));

        var network = await Manager(tcp).GetNetworkInfoAsync(Eidc32().Gizmo);

        Assert.Equal("GNI", tcp.Commands.Single());
        // The NET reply carries no address, so the IP address must come from the device itself.
        Assert.Equal("127.0.0.3", network.IPAddress);
        Assert.False(network.IsDHCPEnabled);
        Assert.Equal("192.168.1.1", network.Gateway);
        Assert.Equal("255.255.255.0", network.SubnetMask);
        Assert.Equal((18777, 18778, 18779), ((int)network.TCPPort, (int)network.UDPPort, (int)network.UDPClient));
        Assert.False(network.InErrorState);
    }

    [Fact]
    public async Task TcpEventQueueKeepsOnlyTheNewestIndexUnderItsName()
    {
        // EVR FFFF answers the event record at the newest index 0x0010, FFFE at the oldest 0x0002: point, time, index
        var tcp = new FakeTcp(data => new CommandResponse(true, "0000" + "00000000" + (data == "FFFF" ? "0010" : "0002"), "", "EVT"));
        var device = Eidc32();

        var queue = await Manager(tcp).GetEventQueueInfoAsync(false, device.Gizmo);

        Assert.Equal((16, 2), (queue.NewestIndex, queue.OldestIndex));
        // The info list holds exactly one newest-index item, shown in decimal.
        Assert.Equal(["16"], device.InfoItems.Where(d => d.Name == DisplayStrings.NewestEventIndex).Select(d => d.Value));
    }

    [Fact]
    public async Task AFailedMacLookupLeavesTheDevicesTimeoutAsItWas()
    {
        var gizmo = Eidc32().Gizmo;

        await Manager(new FakeTcp(new CommandResponse(false, ""))).GetMACAddressAsync(gizmo);

        // A new Gizmo starts at -1 here, so any change would come from the failed lookup.
        Assert.Equal(-1, gizmo.OverrideTimeout);
    }

    [Fact]
    public async Task RestRequestCarriesBasicAuthWithTheDevicePassword()
    {
        // DeviceUsername is a static setting, so each test that checks the header sets it itself.
        AppSettings.DeviceUsername = "admin";
        var controller = new FakeController(_ => Reply(VersionReply));

        Assert.Equal("1.4.2|Jan 02 2026", await RestClient(controller).GetFirmwareVersionAsync(Plus().Gizmo));
        // Basic authentication is the Base64 of "user:password" in ASCII.
        Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:secret")), controller.Requests.Single().Headers.Authorization!.ToString());
    }

    [Fact]
    public async Task UnauthorizedPlusIsRetriedWithTheSerialNumberAsPassword()
    {
        AppSettings.DeviceUsername = "admin";
        var serialAuth = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:5000000"));
        // Every credential except admin:serial gets 401, so the first request, sent with "secret",
        // must fail.
        var controller = new FakeController(request => request.Headers.Authorization!.ToString() == serialAuth
            ? Reply(VersionReply) : Reply("", HttpStatusCode.Unauthorized));
        var gizmo = Plus().Gizmo;

        Assert.Equal("1.4.2|Jan 02 2026", await RestClient(controller).GetFirmwareVersionAsync(gizmo));
        Assert.Equal(2, controller.Requests.Count);
        Assert.Equal(serialAuth, controller.Requests[1].Headers.Authorization!.ToString());
        // The state records that the device only accepted its serial number.
        Assert.Equal(ConnectionType.PlusSerial, gizmo.State);
    }

    [Fact]
    public async Task RestUrlIsTheDeviceAddressUnderEidc()
    {
        var controller = new FakeController(_ => Reply(VersionReply));
        var client = RestClient(controller);

        await client.GetFirmwareVersionAsync(Plus().Gizmo);
        await client.GetFirmwareVersionAsync(Eidc32().Gizmo);

        // The Plus and the EIDC32 share the same /eidc/ path.
        Assert.Equal(["http://127.0.0.2/eidc/version", "http://127.0.0.3/eidc/version"], controller.Requests.Select(r => r.RequestUri!.ToString()));
    }

    /// <summary>Answers every HTTP request in memory and keeps the requests.</summary>
    sealed class FakeController(Func<HttpRequestMessage, HttpResponseMessage> reply) : HttpMessageHandler
    {
        public List<HttpRequestMessage> Requests { get; } = [];

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests.Add(request);
            // Requests are kept in send order, so Requests[0] and Requests[1] are the first and
            // second calls.
            return Task.FromResult(reply(request));
        }
    }

    /// <summary>Answers every TCP command from its data and keeps the commands.</summary>
    sealed class FakeTcp(Func<string, CommandResponse> reply) : ITCPCommander
    {
        /// <summary>
        /// Every command gets the same response, whatever its data.
        /// </summary>
        public FakeTcp(CommandResponse reply) : this(_ => reply) { }

        public List<string> Commands { get; } = [];

        public Task<CommandResponse?> QueryAsync(Gizmo gizmo) => SendAsync("QRY", gizmo);

        public Task<CommandResponse?> SendAsync(string command, Gizmo gizmo) => SendAsync(command, string.Empty, gizmo);

        public Task<CommandResponse?> SendAsync(string command, string data, Gizmo gizmo)
        {
            Commands.Add(command);
            return Task.FromResult<CommandResponse?>(reply(data));
        }
    }
}
