using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.REST.Points;
using Connect.ViewModels;
using ZensaVex.Host;
using ZensaVex.Views;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>The device's configuration screens (hosted config, network, inputs, reader, events, Wiegand) against the stand-ins.</summary>
[Collection("App")]
public class ConfigScreensTests(AppFixture app)
{
    /// <summary>Picks the device, opens the page and waits for its command class with the device selected.</summary>
    async Task<T> OpenAsync<T>(string ip, string route) where T : ViewModelDeviceBase
    {
        await app.SelectDeviceAsync(ip);
        await Screen.GoAsync(route);
        // The previous page's model can still be current. This waits for a T whose selected device
        // has this address.
        return await Eventually(() => Screen.Model is T { SelectedDevice.IPAddress: var at } model && at == ip ? model : null);
    }

    /// <summary>Hosted config page with the controller's configuration read (GetAsync ends by picking the retry interval).</summary>
    async Task<HostedConfigViewModel> OpenHostedAsync(string ip)
    {
        var page = await OpenAsync<HostedConfigViewModel>(ip, "//DeviceDetailView/HostedConfigView");
        // An empty name means GetAsync has not finished reading.
        await Until(() => page.SelectedRetryIntervalName != "");
        return page;
    }

    /// <summary>Something the app reads from the controller through its repository (on the UI thread, as the pages do).</summary>
    static async Task<T> ReadAsync<T>(Func<Task<T>> read)
    {
        T value = default!;
        // The repository is called on the UI thread, as the pages call it, and the result is
        // carried out.
        await MainThread.InvokeOnMainThreadAsync(async () => value = await read());
        return value;
    }

    /// <summary>
    /// "h" plus the Guid's 32 hex digits, cut to 9 characters, e.g. "h1a2b3c4d.example.com". A new
    /// value each run, so a read back cannot match an earlier test's host.
    /// </summary>
    static string NewHost() => $"h{Guid.NewGuid():N}"[..9] + ".example.com";

    [Theory]
    [InlineData("127.0.0.2")]
    [InlineData("127.0.0.3")]
    public async Task HostedConfigIsReadSentAndReadBack(string ip)
    {
        var page = await OpenHostedAsync(ip);
        string host = NewHost();
        Screen.Set("OutboundConfigData.PrimaryHostAddress", host);

        Screen.Run("SendToDeviceCommand");

        await Until(() => page.StatusText == DisplayStrings.HostedConfigSuccess);
        // Opening the page again reads the controller afresh, so the host comes from the device,
        // not the edited page.
        page = await OpenHostedAsync(ip);
        Assert.Equal(host, page.OutboundConfigData.PrimaryHostAddress);
    }

    [Fact]
    public async Task HostedConfigDefaultsAndItsFile()
    {
        var page = await OpenHostedAsync("127.0.0.3");
        string host = NewHost();
        Screen.Set("OutboundConfigData.PrimaryHostAddress", host);
        Screen.Set("OutboundConfigData.PrimaryPort", "18900");
        Screen.Run("SaveConfigCommand");

        // DefaultConfigCommand is checked at once, with no wait. LoadConfigCommand is waited on,
        // and must bring back the host and port saved to the file.
        Screen.Run("DefaultConfigCommand");
        Assert.Equal(AppSettings.RegistrationPrimary, page.OutboundConfigData.PrimaryHostAddress);
        Assert.Equal(18800, page.OutboundConfigData.PrimaryPort);

        Screen.Run("LoadConfigCommand");
        await Until(() => page.OutboundConfigData.PrimaryHostAddress == host);
        Assert.Equal(18900, page.OutboundConfigData.PrimaryPort);
    }

    [Theory]
    [InlineData("127.0.0.2")]
    [InlineData("127.0.0.3")]
    public async Task NetworkInfoIsReadEditedAndSent(string ip)
    {
        var page = await OpenAsync<NetworkInfoViewModel>(ip, "//DeviceDetailView/NetworkInfoView");
        await Until(() => !page.NetworkInfo.IsEmpty);
        // Next's upper bound is exclusive, so the third octet is 1–249. A new gateway makes the
        // read back show this send, not an earlier one.
        string gateway = $"127.0.{Random.Shared.Next(1, 250)}.1";
        Screen.Set("NetworkInfo.Gateway", gateway);

        Screen.Run("SendToDeviceCommand");

        // The controller has it (read back through the app), then the page is left, which ends its wait for the reboot.
        await WaitForAsync(async () => (await ReadAsync(app.Devices.GetNetworkInfoAsync)).Gateway == gateway);
        Screen.Run("BackCommand");
        await Until(() => Screen.Page is DeviceDetailView);
    }

    [Theory]
    [InlineData("127.0.0.2")]
    [InlineData("127.0.0.3")]
    public async Task InputsShowTheirStateAndAPointToggles(string ip)
    {
        var page = await OpenAsync<InputsModelView>(ip, "//DeviceDetailView/InputsView");
        // OC1's state is only meaningful once every point has been queried.
        await Until(() => page.Inputs.IOPoints.All(p => p.ValuesQueried));
        InputOutput oc1 = page.Inputs.OC1;
        bool overridden = oc1.IsOverridden;

        Screen.Run("TogglePointCommand", nameof(InputType.OC1));

        // Compared with the state before the toggle, so a point that started in either state
        // passes.
        await Until(() => oc1.IsOverridden != overridden);
    }

    [Fact]
    public async Task ReaderPointIsReadEditedAndSent()
    {
        var page = await OpenAsync<ReaderViewModel>("127.0.0.2", "//DeviceDetailView/ReaderView");
        await Until(() => page.SelectedReader != "");
        Screen.Set("SelectedReader", nameof(ReaderType.OSDP));
        Screen.Set("SelectedBaudRate", "19200");

        Screen.Run("SendCommand");

        await Until(() => page.StatusText == DisplayStrings.ReaderWriteSuccess);
        // The point is read back through the app to show the send reached the controller.
        var reader = Assert.IsType<ReaderPoint>(await ReadAsync(() => app.Devices.GetPointAsync(18)));
        Assert.Equal((int)ReaderType.OSDP, reader.ReaderType);
        Assert.Equal(19200u, reader.BaudRate);
    }

    [Theory]
    [InlineData("127.0.0.2")]
    [InlineData("127.0.0.3")]
    public async Task NewEventsAreFetchedWithTheirPointAndReset(string ip)
    {
        // An event at a point: OC2 toggled on the inputs page.
        var inputs = await OpenAsync<InputsModelView>(ip, "//DeviceDetailView/InputsView");
        await Until(() => inputs.Inputs.IOPoints.All(p => p.ValuesQueried));
        bool overridden = inputs.Inputs.OC2.IsOverridden;
        Screen.Run("TogglePointCommand", nameof(InputType.OC2));
        await Until(() => inputs.Inputs.OC2.IsOverridden != overridden);

        var page = await OpenAsync<EventsViewModel>(ip, "//DeviceDetailView/EventsView");
        // The code expected depends on which way OC2 was toggled, so the test holds whatever state
        // the point started in.
        await Until(() => page.EventList.Events.Any(e => e.Where == "OC2" && e.What.StartsWith(overridden ? "37-" : "36-")));

        int shown = StandIn.Shown.Count;
        Screen.Run("ResetEventsCommand");

        Assert.Equal(DisplayStrings.ResetEvents, (await NextDialog(shown)).Title);
        Assert.Equal(0, (await ReadAsync(() => app.Devices.GetEventQueueInfoAsync(ip == "127.0.0.2"))).NumberOfEvents);
        await Until(() => page.EventList.Events.Count == 1);
    }

    [Fact]
    public async Task WiegandFormatsOpensWithTheDeviceAndGoesBack()
    {
        await OpenAsync<WiegandViewModel>("127.0.0.2", "//DeviceDetailView/WiegandFormatsView");

        Screen.Run("BackCommand");

        await Until(() => Screen.Page is DeviceDetailView);
    }

    #region Rules and error paths

    /// <summary>
    /// Each case has a maximum retry of "1". Only the third picks a retry interval name, which
    /// reaches the ValueGreaterThan rule.
    /// </summary>
    public static TheoryData<string, string, string, string> HostedChecks => new()
    {
        { "", "1", "", "ValueCannotBeBlank" },
        { "bad host", "1", "", "IPOrHostInvalid" },
        { "ok.example.com", "1", "OB_RETRY_WAIT_SECONDS_INCREASING", "ValueGreaterThan" },
    };

    [Theory]
    [MemberData(nameof(HostedChecks))]
    public async Task HostedConfigChecksItsInputOnTheEidc32(string host, string maxRetry, string retry, string message)
    {
        var page = await OpenHostedAsync("127.0.0.3");
        Screen.Set("OutboundConfigData.PrimaryHostAddress", host);
        Screen.Set("OutboundConfigData.MaxRandomRetryInterval", maxRetry);
        if (retry != "")
            Screen.Set("SelectedRetryIntervalName", retry);
        int shown = StandIn.Shown.Count;

        Screen.Run("SendToDeviceCommand");

        ShownDialog alert = await NextDialog(shown);
        Assert.Equal(DisplayStrings.SendToDevice, alert.Title);
        Assert.StartsWith(message, alert.Message);
        // A refused input never reaches the success status.
        Assert.NotEqual(DisplayStrings.HostedConfigSuccess, page.StatusText);
    }

    [Theory]
    [InlineData("0", 18800)]     // an empty port takes the default
    [InlineData("70000", null)]  // the controller refuses it: nothing changes
    public async Task HostedConfigPortIsDefaultedOrRefused(string port, int? readBack)
    {
        var page = await OpenHostedAsync("127.0.0.3");
        int before = page.OutboundConfigData.PrimaryPort;
        Screen.Set("OutboundConfigData.PrimaryHostAddress", NewHost());
        Screen.Set("OutboundConfigData.PrimaryPort", port);

        // ValidateInputAsync is awaited directly on the main thread, so StatusText is final when
        // checked and no polling is needed.
        await MainThread.InvokeOnMainThreadAsync(((CommandClasses.HostedConfigViewModelCommands)page).ValidateInputAsync);

        // Success is expected exactly when a port should read back.
        Assert.Equal(readBack is not null, page.StatusText == DisplayStrings.HostedConfigSuccess);
        page = await OpenHostedAsync("127.0.0.3");
        // A refused port leaves the one read before the change.
        Assert.Equal(readBack ?? before, page.OutboundConfigData.PrimaryPort);
    }

    [Theory]
    [InlineData("IPAddress", "", "ValueCannotBeBlank")]
    [InlineData("Gateway", "127.0.0.300", "ValueInvalidWValue")]
    [InlineData("DNSServer", "", "ValueCannotBeBlank")]
    public async Task NetworkInfoChecksItsInputOnThePlus(string field, string value, string message)
    {
        var page = await OpenAsync<NetworkInfoViewModel>("127.0.0.2", "//DeviceDetailView/NetworkInfoView");
        await Until(() => !page.NetworkInfo.IsEmpty);
        Screen.Set("NetworkInfo." + field, value);
        int shown = StandIn.Shown.Count;

        Screen.Run("SendToDeviceCommand");

        ShownDialog alert = await NextDialog(shown);
        Assert.Equal(DisplayStrings.NetworkInfo_Save, alert.Title);
        Assert.StartsWith(message, alert.Message);
    }

    #endregion
}
