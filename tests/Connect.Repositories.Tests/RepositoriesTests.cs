using System.Collections.ObjectModel;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Tests;

namespace Connect.Repositories.Tests;

public class RepositoriesTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own repositories and
    /// Dispose runs after each one.
    /// </summary>
    readonly TestRepositories _repositories = new();
    readonly DeviceRepository _devices;
    readonly SiteRepository _sites;
    readonly string _folder;

    public RepositoriesTests()
    {
        _devices = _repositories.Devices;
        _sites = _repositories.Sites;
        _folder = _repositories.Folder;
    }

    public void Dispose() => _repositories.Dispose();

    /// <summary>
    /// A new repository each time makes the read come from the saved file rather than from an
    /// instance that already holds the values.
    /// </summary>
    SettingsRepository NewSettingsRepository() => _repositories.NewSettingsRepository();

    [Fact]
    public async Task SettingsAreSavedAndReadBack()
    {
        var repository = NewSettingsRepository();
        var settings = await repository.GetSettingsAsync();
        settings.EIDCPlusPassword = "plus-secret";
        settings.RegistrationPrimary = "127.0.0.1:18443";
        settings.EventRefreshRate = 7;
        Assert.True(await repository.SaveAsync(settings));

        var read = await NewSettingsRepository().GetSettingsAsync();

        Assert.Equal("plus-secret", read.EIDCPlusPassword);
        Assert.Equal("127.0.0.1:18443", read.RegistrationPrimary);
        Assert.Equal(7, read.EventRefreshRate);
        // Saving also updates the static AppSettings.
        Assert.Equal("plus-secret", AppSettings.EIDCPlusPassword);
        Assert.True(File.Exists(Path.Combine(_folder, "settings.json")));
        // Settings are written twice: once under the plain name and once under the site-specific
        // name.
        Assert.True(File.Exists(Path.Combine(_folder, _sites.GetSiteSpecificFilename("settings.json"))));
    }

    [Fact]
    public async Task DiscoverRangeOutsideTheLocalNetworksIsKeptOnAnExternalNetwork()
    {
        var data = await _devices.GetDiscoverDataAsync(false);
        data.StartAddress = "127.0.0.2";
        data.EndAddress = "127.0.0.3";
        // With no network id and a range outside the local networks, the repository must find or
        // add a network that covers the range.
        data.NetworkId = string.Empty;
        Assert.True(await _devices.SaveDiscoverDataAsync(data));

        var read = await _devices.GetDiscoverDataAsync(false);

        Assert.Equal("127.0.0.2", read.StartAddress);
        Assert.Equal("127.0.0.3", read.EndAddress);
        var network = _devices.AvailableNetworks.GetById(read.NetworkId);
        Assert.False(network.IsEmpty);
        Assert.True(network.IsInRange("127.0.0.2"));
        Assert.True(network.IsInRange("127.0.0.3"));
    }

    [Fact]
    public async Task RememberedDevicesAreSavedCountedLoadedAndCleared()
    {
        // This is set before saving because it is a static setting shared with other tests.
        AppSettings.RememberDevices = true;
        ObservableCollection<Device> found =
        [
            new() { IPAddress = "127.0.0.2", SerialNumber = "5000000" },
            new() { IPAddress = "127.0.0.3", SerialNumber = "1000000" },
        ];

        Assert.True(await _devices.SaveRememberedDeviceFileAsync(found));
        Assert.Equal(2, _devices.GetRememberedDeviceCount());
        var loaded = _devices.LoadRememberedDeviceFile();
        Assert.Equal(["127.0.0.2", "127.0.0.3"], loaded.Select(d => d.IPAddress));
        // No model is given, so IsPlus follows from the serial alone: 5000000 is a Plus and
        // 1000000 is not.
        Assert.Equal([true, false], loaded.Select(d => d.IsPlus));

        await _devices.ClearRememberedDeviceFileAsync();
        Assert.Equal(0, _devices.GetRememberedDeviceCount());
    }
}
