using System.Diagnostics;
using System.Net;
using Connect.Models.Entities;
using Connect.Tests;
using Stubs.Device;

// The app keeps its data folder and settings in statics (Global, AppSettings): this assembly's tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Connect.Repositories.Tests;

[Collection("Device stand-in")]
public class DiscoveryTests
{
    // Starts the stand-in, sets the device passwords and the discover range as a user would, then scans as the device list does.
    static List<Device> Discover(string[] standInArgs, string start, string end)
    {
        using var standIn = DeviceStandIn.Start(standInArgs);
        using var repositories = new TestRepositories();
        var devices = repositories.Devices;
        UiThread.Run(async () =>
        {
            var settingsRepository = repositories.NewSettingsRepository();
            var settings = await settingsRepository.GetSettingsAsync();
            settings.EIDCPlusPassword = "plus-secret";
            settings.EIDC32Password = "admin32";
            Assert.True(await settingsRepository.SaveAsync(settings));
            var data = await devices.GetDiscoverDataAsync(false);
            data.StartAddress = start;
            data.EndAddress = end;
            Assert.True(await devices.SaveDiscoverDataAsync(data));

            await devices.DiscoverAsync(CancellationToken.None);
        });
        return devices.Devices.ToList();
    }

    [Fact]
    public void DiscoveryFindsBothControllersWithModelSerialMacAndFirmware()
    {
        var found = Discover(["--plus", "127.0.0.2,password=plus-secret,version=1.2.3", "--eidc32", "127.0.0.3,password=admin32,version=2.230.7"],
            "127.0.0.2", "127.0.0.3");

        // Assert.Equal compares in order: the EIDC32 at .3 is expected ahead of the Plus at .2.
        Assert.Equal(
        [
            ("127.0.0.3", false, "1000000", "00-14-E4-0F-42-40", "2.230.7"),
            ("127.0.0.2", true, "5000000", "00-14-E4-4C-4B-40", "1.2.3"),
        ], found.Select(d => (d.IPAddress, d.IsPlus, d.SerialNumber, d.MACAddress, d.FirmwareVersion)));
        // The device's notes are the failure message, so they show why a device is flagged.
        Assert.All(found, d => Assert.False(d.InErrorState || d.InProgress || d.Unauthorized || d.TCPCommandsFailing || d.RESTCommandsFailing, d.Notes));
        Assert.All(found, d => Assert.True(d.HasPoints && !d.NetworkInfo.IsEmpty && !d.HostedConfig.IsEmpty));
    }

    [Fact]
    public void HostsThatAreNoControllersAreLeftOut()
    {
        // 127.0.0.1 holds a controller but its reverse name is another host's; 127.0.0.2 answers ping and nothing else.
        Assert.Equal("localhost", Dns.GetHostEntry("127.0.0.1").HostName);

        // The range .1 to .3 covers all three hosts, yet only the EIDC32 at .3 may be kept.
        var found = Discover(["--plus", "127.0.0.1,password=plus-secret", "--eidc32", "127.0.0.3,password=admin32"], "127.0.0.1", "127.0.0.3");

        Assert.Equal(["127.0.0.3"], found.Select(d => d.IPAddress));
    }
}
