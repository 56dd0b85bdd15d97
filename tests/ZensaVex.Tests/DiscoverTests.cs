using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;
using ZensaVex.Views;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>Discover, the device list, Edit VLAN, network nodes and bulk outbound config, as a user runs them.</summary>
[Collection("App")]
public class DiscoverTests(AppFixture app)
{
    Task<DeviceListViewModel> DiscoverAsync(string start, string end, int found = 2) => app.DiscoverAsync(start, end, found);

    // As a user saves it on the settings page.
    static Task RememberDevicesAsync(bool remember) => MainThread.InvokeOnMainThreadAsync(async () =>
    {
        // The repository is read and saved on the main thread, the way the settings page would do
        // it.
        var settings = Screen.Services.GetRequiredService<ISettingsRepository>();
        Settings data = await settings.GetSettingsAsync();
        data.RememberDevices = remember;
        await settings.SaveAsync(data);
    });

    // discover.json, named for the current site (discover_<site>.json).
    DiscoverData SavedDiscoverData() =>
        DiscoverData.Deserialize(File.ReadAllText(Directory.GetFiles(app.Folder, "discover*.json").Single()));

    [Theory]
    [InlineData("127.0.0.3", "127.0.0.2", "127.0.0.2", "127.0.0.3", 2)] // a reversed range is swapped
    [InlineData("", "127.0.0.3", "127.0.0.3", "", 1)] // an end with no start becomes the start
    public async Task DiscoverSavesTheRangeScansAndRemembersTheDevicesUntilCleared(
        string start, string end, string savedStart, string savedEnd, int found)
    {
        // Remembering is switched on before the scan so that the found devices are kept. The
        // finally block switches it off again so other tests in the shared "App" collection start
        // with nothing remembered.
        await RememberDevicesAsync(true);
        try
        {
            await DiscoverAsync(start, end, found);

            Assert.Equal((savedStart, savedEnd), (SavedDiscoverData().StartAddress, SavedDiscoverData().EndAddress));
            Assert.Equal(found, app.Devices.GetRememberedDeviceCount());
            DiscoverViewModel discover = await OpenDiscoverAsync();
            Assert.True(discover.HasRememberedDevices);
            // StandIn.Shown still holds dialogs from earlier tests, so only dialogs after this
            // count are checked.
            int shown = StandIn.Shown.Count;

            Screen.Run("ClearRememberedDevicesCommand");

            ShownDialog alert = await Eventually(() => StandIn.Shown.Skip(shown).FirstOrDefault());
            Assert.Equal(DisplayStrings.RememberedDevicesCleared, alert.Message);
            Assert.False(discover.HasRememberedDevices);
            Assert.Equal(0, app.Devices.GetRememberedDeviceCount());
        }
        finally
        {
            await RememberDevicesAsync(false);
        }
    }

    [Fact]
    public async Task DeviceListScansWithProgressListsBothControllersAndOpensThePickedOneAndBulkConfig()
    {
        List<double> progress = [];
        Task Progress(object sender, ProgressUpdateEventArgs e)
        {
            progress.Add(e.Progress);
            return Task.CompletedTask;
        }
        // The handler is removed right after the scan so it does not stay attached to the
        // fixture's shared Devices.
        app.Devices.ProgressUpdateAsync += Progress;
        DeviceListViewModel list = await DiscoverAsync("127.0.0.2", "127.0.0.3");
        app.Devices.ProgressUpdateAsync -= Progress;

        Assert.Equal(
        [
            ("127.0.0.3", false, "1000000", "00-14-E4-0F-42-40", "2.230.0"),
            ("127.0.0.2", true, "5000000", "00-14-E4-4C-4B-40", "1.2.0"),
        ], list.DeviceList.Select(d => (d.IPAddress, d.IsPlus, d.SerialNumber, d.MACAddress, d.FirmwareVersion)));
        // More than two values means there was at least one step between 0 and 1. On failure, the
        // message lists every value.
        Assert.True(progress.Count > 2 && progress[0] == 0 && progress[^1] == 1, string.Join(", ", progress));
        // Progress must never go backwards: the sorted list has to equal the list as reported.
        Assert.Equal(progress.Order(), progress);

        Screen.Run("ViewDetailsCommand", list.DeviceList[0].Id);
        await Until(() => Screen.Model is IDeviceViewModelCommands { SelectedDevice.IPAddress: "127.0.0.3" });

        // BulkConfigCommand belongs to the list's view model, so the test returns to the list and
        // waits for that model first.
        await Screen.GoAsync("//DeviceListView");
        await Eventually(() => Screen.Model as IDeviceListViewModelCommands);
        Screen.Run("BulkConfigCommand");
        await Until(() => Screen.Page is BulkOutboundView && Screen.Model is IHostedConfigViewModelCommands);
    }

    [Fact]
    public async Task EditVlanSavesTheNetworksNewNameAndRange()
    {
        // A private range outside this machine's networks makes a VLAN (nothing answers there).
        if (!app.Devices.AvailableNetworks.HasVLANs)
            await DiscoverAsync("10.254.254.1", "", found: 0);
        // A VLAN exists here, either from an earlier run or from the scan just above.
        FoundNetwork vlan = app.Devices.AvailableNetworks.VLans[0];
        await OpenDiscoverAsync();
        Screen.Set("SelectedNetworkName", vlan.Name);

        Screen.Run("EditCommand");
        await Until(() => Screen.Page is EditVLANView && Screen.Model is DiscoverViewModel { EditNetwork.Id: var id } && id == vlan.Id);
        Screen.Set("EditNetwork.Name", "Lab VLAN");
        Screen.Set("EditNetwork.StartAddress", "10.254.254.20");
        // The end is set below the start, so the save must swap the two, as the check below
        // expects.
        Screen.Set("EditNetwork.EndAddress", "10.254.254.10");
        Screen.Run("SaveCommand");

        await Until(() => Screen.Page is DiscoverView);
        FoundNetwork saved = SavedDiscoverData().VLans.Single(n => n.Id == vlan.Id);
        Assert.Equal(("Lab VLAN", "10.254.254.10", "10.254.254.20"), (saved.Name, saved.StartAddress, saved.EndAddress));
    }

    [Fact]
    public async Task NetworkNodesListsTheScannedNodesAndCopiesThemOnePerLine()
    {
        await DiscoverAsync("127.0.0.2", "127.0.0.3");
        await OpenDiscoverAsync();

        Screen.Run("ViewNodesCommand");
        var nodes = await Eventually(() => Screen.Page is NetworkNodesView ? Screen.Model as INetworkNodesViewModelCommands : null);
        Assert.Contains(nodes.NetworkNodes, n => n is { IPAddressString: "127.0.0.2", Ping: true, SerialNumber: "5000000" });
        Assert.Contains(nodes.NetworkNodes, n => n is { IPAddressString: "127.0.0.3", Ping: true, SerialNumber: "1000000" });
        // The clipboard is emptied first so the wait below ends on this copy, not on text left by
        // another test.
        await Clipboard.Default.SetTextAsync("");
        Screen.Run("CopyToClipboardCommand");

        await Until(() => Clipboard.Default.GetTextAsync().Result is { Length: > 0 });
        // RemoveEmptyEntries drops the empty piece after a trailing newline. What remains must be
        // one line per node, in the list's order.
        string[] lines = (await Clipboard.Default.GetTextAsync())!.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(nodes.NetworkNodes.Select(n => n.ToString()), lines);
    }

    [Fact]
    public async Task BulkOutboundConfigSendsTheHostsToEveryController()
    {
        await DiscoverAsync("127.0.0.2", "127.0.0.3");
        Screen.Run("BulkConfigCommand");
        var bulk = await Eventually(() => Screen.Page is BulkOutboundView ? Screen.Model as HostedConfigViewModel : null);
        Screen.Set("OutboundConfigData.PrimaryHostAddress", "10.9.8.7");
        Screen.Set("OutboundConfigData.SecondaryHostAddress", "host.example.com");

        Screen.Run("BulkSendCommand");

        // A status shown while no update is running means the bulk send has finished.
        await Until(() => bulk.StatusText.Length > 0 && !bulk.UpdateInProgress);
        Assert.False(bulk.HasBadStatusText, bulk.BadStatusText);
        foreach (Device device in app.Devices.Devices)
        {
            // This value is always replaced. The read runs on the main thread, and the lambda
            // assigns the result back.
            HostedConfig config = new(true);
            await MainThread.InvokeOnMainThreadAsync(async () => config = await app.Devices.GetHostedConfigAsync(false, device.Gizmo));
            Assert.Equal(("10.9.8.7", "host.example.com"), (config.PrimaryHostAddress, config.SecondaryHostAddress));
        }
    }
}
