using Connect.Library;
using Connect.Models.Entities;
using Connect.Tests;
using Microsoft.Extensions.Logging.Abstractions;

namespace Connect.ViewModels.Tests;

public class ViewModelsTests : IDisposable
{
    readonly TestRepositories _repositories = new();

    public void Dispose() => _repositories.Dispose();

    [Fact]
    public async Task SettingsResetToDefaultsAreSaved()
    {
        // GetAsync runs before the edits, so SaveAsync stores the values changed on the settings
        // it loaded.
        var viewModel = new SettingsViewModel(NullLogger<SettingsViewModel>.Instance, _repositories.NewSettingsRepository());
        var settings = await viewModel.GetAsync();
        settings.EIDC32Password = "changed";
        settings.EventRefreshRate = 9;
        settings.RegistrationPrimary = "127.0.0.1:18443";
        Assert.True(await viewModel.SaveAsync());

        await viewModel.ResetToDefaults();

        // A new repository reads what was stored, not the view model's copy, so this shows the
        // reset was saved.
        var read = await _repositories.NewSettingsRepository().GetSettingsAsync();
        var defaults = new Settings();
        Assert.Equal(defaults.EIDC32Password, read.EIDC32Password);
        Assert.Equal(defaults.EventRefreshRate, read.EventRefreshRate);
        Assert.Equal(defaults.RegistrationPrimary, read.RegistrationPrimary);
    }

    [Fact]
    public async Task DiscoverRangeIsSavedAndShownAgainWithTheRememberedDevices()
    {
        // AppSettings is static and shared by every test; without it set, HasRememberedDevices is
        // not expected to be true.
        AppSettings.RememberDevices = true;
        await _repositories.Devices.SaveRememberedDeviceFileAsync([new() { IPAddress = "127.0.0.2", SerialNumber = "5000000" }]);
        var viewModel = new DiscoverViewModel(NullLogger<DiscoverViewModel>.Instance, _repositories.Devices);
        await viewModel.GetAsync();
        viewModel.StartAddress = "127.0.0.2";
        viewModel.EndAddress = "127.0.0.3";
        Assert.True(await viewModel.SaveAsync());

        // A second view model on the same repository shows that the range came back from what
        // SaveAsync stored.
        var shown = new DiscoverViewModel(NullLogger<DiscoverViewModel>.Instance, _repositories.Devices);
        await shown.GetAsync();

        Assert.Equal(("127.0.0.2", "127.0.0.3"), (shown.StartAddress, shown.EndAddress));
        Assert.True(shown.HasRememberedDevices);
    }

    [Fact]
    public void NetworkNodesAreTheRepositorysNodes()
    {
        // The node is pinged before the view model exists, so Ping being true shows the view model
        // lists the repository's own nodes.
        _repositories.Devices.GetNetworkNode("127.0.0.2").SetPing(true, "net", "Loopback");

        var viewModel = new NetworkNodesViewModel(NullLogger<NetworkNodesViewModel>.Instance, _repositories.Devices);

        var node = Assert.Single(viewModel.NetworkNodes);
        Assert.Equal("127.0.0.2", node.IPAddressString);
        Assert.True(node.Ping);
    }
}
