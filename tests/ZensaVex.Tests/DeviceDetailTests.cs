using System.Collections;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Connect.Library;
using Connect.Models.Entities;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>Device detail commands, device status, inspection and diagnostics, on a Plus and an EIDC32 picked from the
/// device list, against the stand-in controllers.</summary>
[Collection("App")]
public class DeviceDetailTests(AppFixture app)
{
    const string Plus = "127.0.0.2", Eidc32 = "127.0.0.3";
    static readonly HttpClient Http = new();

    /// <summary>Sets up or reads what a stand-in controller holds, through its REST interface.</summary>
    static async Task<JsonNode> AskAsync(string ip, string command, string? body = null, string? password = null)
    {
        // The user is always "admin". The Plus defaults to the fixture's password, the EIDC32 to
        // "admin", and a test can pass another.
        password ??= ip == Plus ? PlusPassword : "admin";
        // Any body, even "", makes a POST. Only a null body gives a GET.
        using var request = new HttpRequestMessage(body is null ? HttpMethod.Get : HttpMethod.Post, $"http://{ip}/eidc/{command}");
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:" + password)));
        if (body is not null)
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");
        using HttpResponseMessage response = await Http.SendAsync(request);
        // The reply is parsed whatever the HTTP status, so callers read "result" and "body"
        // themselves.
        return JsonNode.Parse(await response.Content.ReadAsStringAsync())!;
    }

    static async Task<int> PointStatusAsync(string ip, int pointId) =>
        (int)(await AskAsync(ip, "singlePointStatus", $"{{\"pointId\":{pointId}}}"))["body"]!["status"]!;

    static async Task<int> EventCountAsync(string ip) => (int)(await AskAsync(ip, "getEventQueueInfo"))["body"]!["numberOfEvents"]!;

    /// <summary>Presses a device detail button and waits for what it must lead to.</summary>
    static async Task PressAsync(string action, Func<Task<bool>> done, int seconds = 10)
    {
        Screen.Run("ActionCommand", action);
        await WaitForAsync(done, seconds);
    }

    async Task<T> OpenAsync<T>(string ip, string action) where T : class
    {
        await app.SelectDeviceAsync(ip);
        Screen.Run("ActionCommand", action);
        return await Eventually(() => Screen.Model as T);
    }

    [Theory]
    [InlineData(Plus)]
    [InlineData(Eidc32)]
    public async Task EachDeviceCommandReachesTheController(string ip)
    {
        // The controller as it comes: its database reset, a format defined, its clock wrong, another outbound port.
        await AskAsync(ip, "resetDB", "{\"cardformat\":1}");
        await AskAsync(ip, "addFormats", "{\"credentialFormats\":[{\"index\":9,\"name\":\"Old format\"}]}");
        await AskAsync(ip, "setTime", "{\"time\":\"2001-01-01T00:00:00+00:00\"}");
        await AskAsync(ip, "setOutbound", "{\"primaryPort\":18801}");
        // Picked after the set-up, so the "discover" press must bring the app's copy up to the
        // changed port (18801).
        Device device = await app.SelectDeviceAsync(ip);
        string mac = device.MACAddress;
        int shown = StandIn.Shown.Count;
        // locked and overridden share the value 0x10. lock and unlock compare under the 0xB0 mask;
        // revert, the momentary wait and buzzer test the 0x10 bit alone.
        const int relay = 14, unlocked = 0xB0, locked = 0x10, overridden = 0x10;

        await PressAsync("discover", async () => device.StatusText == DisplayStrings.RediscoverySuccessful);
        Assert.Equal(18801, device.HostedConfig.PrimaryPort);
        await PressAsync("lock", async () => (await PointStatusAsync(ip, relay) & 0xB0) == locked);
        await PressAsync("unlock", async () => (await PointStatusAsync(ip, relay) & 0xB0) == unlocked);
        await PressAsync("revert", async () => (await PointStatusAsync(ip, relay) & overridden) == 0);
        await PressAsync("momentaryUnlock", async () => (await PointStatusAsync(ip, relay) & 0xB0) == unlocked);
        // Momentary unlock clears its override with no further press. The wait keeps the next
        // press from starting on an overridden relay.
        await WaitForAsync(async () => (await PointStatusAsync(ip, relay) & overridden) == 0);
        // The buzzer's point id comes from the device's own points, not a fixed number.
        int buzzer = device.InputsOutputs.BUZ.PointId;
        await PressAsync("buzzer", async () => (await PointStatusAsync(ip, buzzer) & overridden) != 0);
        // The clock was set to 2001 above, so being within a minute of now shows syncTime set it.
        await PressAsync("syncTime", async () =>
            Math.Abs((DateTimeOffset.Parse((string)(await AskAsync(ip, "getTime"))["body"]!["time"]!) - DateTimeOffset.Now).TotalMinutes) < 1);
        // The format added in the set-up must be gone.
        await PressAsync("resetDatabase", async () => app.StandIn.Records(ip).Formats.Count == 0);
        await PressAsync("ping", async () => device.StatusText == DisplayStrings.PingRequest_Positive);
        // Cleared so the macAddress press has to find it again.
        device.MACAddress = string.Empty;
        await PressAsync("macAddress", async () => device.MACAddress == mac);
        await PressAsync("resetEvents", async () => await EventCountAsync(ip) == 0);
        // The reboot needs more than the default 10 s. Going away and answering again ends in
        // DeviceAlertAndResponding.
        await PressAsync("reboot", async () => device.StatusText == DisplayStrings.DeviceAlertAndResponding, 45);

        // The controller went away and started again: its only event is its start-up.
        JsonNode events = await AskAsync(ip, "requestEventData", $"{{\"eventIds\":[{(int)(await AskAsync(ip, "getEventQueueInfo"))["body"]!["newestIndex"]!}]}}");
        Assert.Equal(1, await EventCountAsync(ip));
        Assert.Equal(1, (int)events["body"]!["events"]![0]!["eventType"]!);
        // No DeviceDidNotRespond alert may appear anywhere in the sequence, the reboot included.
        Assert.DoesNotContain(StandIn.Shown.Skip(shown), d => d.Title == DisplayStrings.DeviceDidNotRespond);
    }

    public static TheoryData<string, string> SubScreens => new()
    {
        { "certificate", "CertificateView" }, { "deviceStatus", "DeviceStatusView" }, { "diagnostics", "DiagnosticsView" },
        { "hostedConfig", "HostedConfigView" }, { "editNetwork", "NetworkInfoView" }, { "firmware", "FirmwareView" },
        { "inputs", "InputsView" }, { "inspection", "InspectionView" }, { "reader", "ReaderView" },
        { "viewEvents", "EventsView" }, { "wiegandFormats", "WiegandFormatsView" },
    };

    [Theory]
    [MemberData(nameof(SubScreens))]
    public async Task EachSubScreenOpensWithTheDeviceSelected(string action, string page)
    {
        Device device = await app.SelectDeviceAsync(Eidc32);

        Screen.Run("ActionCommand", action);

        // GetValue returns object, so == is reference equality. The page must hold the very Device
        // picked from the list.
        await Until(() => Screen.Page?.GetType().Name == page &&
            Screen.Model?.GetType().GetProperty(nameof(IDeviceViewModelCommands.SelectedDevice))?.GetValue(Screen.Model) == device);
    }

    [Theory]
    [InlineData(Plus)]
    [InlineData(Eidc32)]
    public async Task DeviceStatusIsReadAndRefreshed(string ip)
    {
        // Set on the controller before the page opens, so the first status read must already show
        // it.
        await AskAsync(ip, "setOutbound", "{\"primaryHostAddress\":\"127.0.0.9\",\"primaryPort\":18802}");

        var status = await OpenAsync<DeviceStatusViewModel>(ip, "deviceStatus");

        // The controller's status comes through its JSON fixer (unquoted names and addresses, the host as IP:port).
        await Until(() => status.DeviceStatus is { IsEmpty: false, HostPort: 18802 });
        Assert.Equal(("127.0.0.9", "127.0.0.1"), (status.DeviceStatus.HostIP, status.DeviceStatus.DNSServer));
        Assert.Equal(DisplayStrings.GetStringFromName("OB_SM_START"), status.DeviceStatus.OutboundState);
        long tick = status.DeviceStatus.CurrentTick;
        // A rising tick shows the page re-reads the status by itself.
        await Until(() => status.DeviceStatus.CurrentTick > tick);
    }

    [Theory]
    [InlineData(Plus, "REST-GET getNicConfig")]
    [InlineData(Eidc32, "TCP-GNI")]
    public async Task InspectionShowsTheDevicesDataStatusAndCalls(string ip, string networkCall)
    {
        await AskAsync(ip, "setOutbound", "{\"primaryHostAddress\":\"127.0.0.8\"}");
        Device device = await app.SelectDeviceAsync(ip);
        // The discover press loads the new host into the app's copy before inspection lists it.
        await PressAsync("discover", async () => device.StatusText == DisplayStrings.RediscoverySuccessful);

        var inspection = await OpenAsync<InspectionViewModel>(ip, "inspection");

        await Until(() => inspection.DeviceInfo.Count > 0);
        Assert.Contains(inspection.DeviceInfo, d => d.ToString()!.Contains(ip));
        Assert.Contains(inspection.NetworkInfo, l => l.Value == "255.0.0.0");
        Assert.Contains(inspection.HostedConfig, l => l.Value == "127.0.0.8");
        Assert.Contains(inspection.DeviceStatus, l => l.Value == "127.0.0.8");
        // The Plus reads its network over REST, the EIDC32 over TCP.
        Assert.Contains(inspection.RESTCalls.Concat(inspection.TCPCalls), d => d.ToString()!.StartsWith(networkCall));
        Assert.DoesNotContain(inspection.RESTCalls.Concat(inspection.TCPCalls), d => d.ToString()!.StartsWith(ip == Plus ? "TCP-GNI" : "REST-GET getNicConfig"));
        Assert.Contains(inspection.TCPCalls, d => d.ToString()!.StartsWith("TCP-QRY"));

        // The page lists each collection, and each list's template makes a row that binds that collection's items.
        var lists = Tree(((ContentPage)Screen.Page!).Content).OfType<CollectionView>().ToList();
        // The cast throws unless ItemsSource is bound with a plain Binding, which carries a Path.
        string[] paths = lists.Select(list => ((Binding)Bindings(list)[ItemsView.ItemsSourceProperty]!).Path).ToArray();
        // The lists must appear on the page in this order.
        Assert.Equal(["DeviceInfo", "HostedConfig", "NetworkInfo", "DeviceStatus", "PointEngine", "InputsOutputs", "Errors", "RESTCalls", "TCPCalls"], paths);
        foreach ((CollectionView list, string path) in lists.Zip(paths))
        {
            // Each listed property must be generic, with the item type as its first type argument.
            Type item = typeof(InspectionViewModel).GetProperty(path)!.PropertyType.GetGenericArguments()[0];
            var bindings = Tree((View)list.ItemTemplate!.CreateContent()).SelectMany(view => Bindings(view).Values.Cast<BindingBase>()).ToList();
            Assert.NotEmpty(bindings);
            // A named binding's path must be one property of the item type; a dotted path finds no
            // property and fails. Any other binding must have the item type as its first generic
            // argument.
            Assert.All(bindings, binding => Assert.True(binding is Binding named ? item.GetProperty(named.Path) is not null
                : binding.GetType().GetGenericArguments()[0] == item, $"{path}: {binding}"));
        }
    }

    /// <summary>
    /// Parents come before their children. Views other than layouts and scroll views are leaves,
    /// and their content is not walked.
    /// </summary>
    static IEnumerable<View> Tree(View? view) => view switch
    {
        Layout layout => layout.Children.SelectMany(Tree).Prepend(layout),
        ScrollView scroll => Tree(scroll.Content).Prepend(scroll),
        null => [],
        _ => [view],
    };

    // The stand-in keeps an element's bindings as given; nothing shows them.
    static IDictionary Bindings(BindableObject element) =>
        (IDictionary)typeof(BindableObject).GetField("_bindings", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(element)!;

    [Theory]
    [InlineData(Plus, true)]
    [InlineData(Eidc32, false)]
    public async Task DiagnosticsListsTheCommandsOfTheDevicesKind(string ip, bool isPlus)
    {
        var diagnostics = await OpenAsync<DiagnosticsModelView>(ip, "diagnostics");

        await Until(() => diagnostics.RESTEndpoints.Count > 0 && diagnostics.TCPEndpoints.Count > 0);
        // Commands marked for one kind of controller appear only on that kind.
        Assert.Equal(isPlus, diagnostics.RESTEndpoints.Any(e => e.PlusOnly));
        Assert.Equal(!isPlus, diagnostics.RESTEndpoints.Any(e => e.EIDC32Only));
        Assert.Contains("GetNICConfig", diagnostics.TCPDisplayList);
    }

    [Theory]
    [InlineData(Plus, "1.2.0")]
    [InlineData(Eidc32, "2.230.0")]
    public async Task GenericCallsShowTheControllersReplies(string ip, string version)
    {
        var diagnostics = await OpenAsync<IDiagnosticsViewModelCommands>(ip, "diagnostics");

        Screen.Set("RESTCall.CommandDisplayText", "Version");
        await TapAsync("IMAGE_RunREST");
        Screen.Set("TCPCall.CommandDisplayText", "EventRecordIndex");
        Screen.Set("TCPCall.Body", "FFFF");
        await TapAsync("IMAGE_RunTCP");

        Assert.Contains($"\"version\":\"{version}\"", diagnostics.RESTCall.ResponseText);
        // EVT: the newest event's record, its index at 12..16 of the data.
        int newest = (int)(await AskAsync(ip, "getEventQueueInfo"))["body"]!["newestIndex"]!;
        Assert.StartsWith("01 FFFF 0000 EVT ", diagnostics.TCPCall.ResponseText);
        // 17 is the length of "01 FFFF 0000 EVT ", so the index sits at characters 29–32, as four
        // hex digits: newest 26 gives "001A".
        Assert.Equal($"{newest:X4}", diagnostics.TCPCall.ResponseText.Substring(17 + 12, 4));
    }

    [Theory]
    [InlineData(Plus)]
    [InlineData(Eidc32)]
    public async Task FactoryDefaultConfigurationIsLoaded(string ip)
    {
        await AskAsync(ip, "resetDB", "{\"cardformat\":1}");
        await AskAsync(ip, "addFormats", "{\"credentialFormats\":[{\"index\":9,\"name\":\"Old format\"}]}");
        Device device = await app.SelectDeviceAsync(ip);
        // Read before the try so the Plus's password can be set to it.
        string serial = device.SerialNumber;
        try
        {
            if (ip == Plus)
            {
                // A Plus as it comes: its web password is its serial number, which the app finds.
                Assert.True((bool)(await AskAsync(ip, "setWebUser", $"{{\"user\":\"admin\",\"password\":\"{serial}\"}}"))["result"]!);
                await PressAsync("discover", async () => device.StatusText == DisplayStrings.RediscoverySuccessful);
            }
            var diagnostics = await OpenAsync<IDiagnosticsViewModelCommands>(ip, "diagnostics");

            Screen.Run("LoadDefaultConfigurationCommand");

            // Its last point defined (31 on the Plus, 33 on the EIDC32): records cleared, schedules, formats and points defined.
            int last = ip == Plus ? 30 : 32;
            // The last point appears only when the whole default configuration is loaded, so the
            // records below are checked after it. This gets 20 s.
            await WaitForAsync(async () =>
                (await AskAsync(ip, "getPoints", $"{{\"startIndex\":{last},\"numRecords\":1}}"))["body"]?["points"]?.AsArray().Count == 1, 20);
            var (formats, schedules) = app.StandIn.Records(ip);
            // Order matters: the formats must come back in this order.
            Assert.Equal(["Wiegand 40-bit PIV", "Wiegand 34-bit format", "Wiegand 26-bit format", "ProxPro Keypad 4-bit key",
                "Indala 27-bit", "Indala 29-bit", "8-bit burst key", "35-bit corporate 1000"], formats);
            Assert.Equal(2, schedules.Count);
            // The controller still answers after loading its defaults.
            Assert.True((bool)(await AskAsync(ip, "version"))["result"]!);
        }
        finally
        {
            await app.RestoreAsync(ip);
        }
    }

    [Theory]
    [InlineData("lock", nameof(DisplayStrings.DeviceDidNotRespond), nameof(DisplayStrings.Request))]
    [InlineData("macAddress", nameof(DisplayStrings.FindMAC), nameof(DisplayStrings.MACUnknown))]
    public async Task ACommandToAControllerThatDoesNotAnswerIsReported(string action, string title, string message)
    {
        // A controller the app knew, at an address where nothing answers now.
        var silent = new Device { IPAddress = "127.0.0.9", SerialNumber = "1000099", MACAddress = "00-14-E4-0F-42-A3" };
        // The device list is changed on the main thread, as the app changes it.
        await MainThread.InvokeOnMainThreadAsync(() => app.Devices.Devices.Add(silent));
        try
        {
            await Screen.GoAsync("//DeviceListView");
            await Eventually(() => Screen.Model as IDeviceListViewModelCommands);
            Screen.Run("ViewDetailsCommand", silent.Id);
            await Until(() => Screen.Model is IDeviceViewModelCommands { SelectedDevice: { } selected } && selected == silent);
            int shown = StandIn.Shown.Count;

            Screen.Run("ActionCommand", action);

            // A controller that does not answer takes longer to report, hence 20 s.
            ShownDialog alert = await Eventually(() => StandIn.Shown.Skip(shown).FirstOrDefault(), 20);
            Assert.Equal((title, message), (alert.Title, alert.Message));
            // A failed MAC lookup must leave the known MAC as it was.
            Assert.Equal("00-14-E4-0F-42-A3", silent.MACAddress);
            // Only the failed lock puts the device in error state.
            Assert.Equal(action == "lock", silent.InErrorState);
        }
        finally
        {
            await MainThread.InvokeOnMainThreadAsync(() => app.Devices.Devices.Remove(silent));
        }
    }

    [Fact]
    public async Task AnErrorInTheControllersReplyIsReported()
    {
        Device device = await app.SelectDeviceAsync(Plus);
        // The empty body still makes a POST.
        await AskAsync(Plus, "clearPoints", "");
        try
        {
            int shown = StandIn.Shown.Count;

            Screen.Run("ActionCommand", "lock");

            // The controller answers {"result":false,...}: it has no door relay to lock.
            ShownDialog alert = await Eventually(() => StandIn.Shown.Skip(shown).FirstOrDefault());
            Assert.Equal(DisplayStrings.DeviceDidNotRespond, alert.Title);
            Assert.True(device.InErrorState && device.RESTCommandsFailing);
        }
        finally
        {
            // The database is reset and the device rediscovered until it leaves error state, so
            // later tests in the collection find a working Plus.
            await AskAsync(Plus, "resetDB", "{\"cardformat\":1}");
            await PressAsync("discover", async () => !device.InErrorState);
        }
    }

    [Theory]
    [InlineData("SinglePointStatus", "{\"pointId\":999}", "Point 999 not found")]
    [InlineData("GetSiteKey", "", "404 - ")]
    public async Task AGenericRestCallShowsTheControllersError(string command, string body, string shown)
    {
        var diagnostics = await OpenAsync<IDiagnosticsViewModelCommands>(Eidc32, "diagnostics");

        Screen.Set("RESTCall.CommandDisplayText", command);
        Screen.Set("RESTCall.Body", body);
        await TapAsync("IMAGE_RunREST");

        Assert.Contains(shown, diagnostics.RESTCall.ResponseText);
        // The text must hold the controller's error and its "result":false.
        Assert.Contains("\"result\":false", diagnostics.RESTCall.ResponseText);
    }
}
