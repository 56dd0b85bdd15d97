using Connect.Comms;
using Connect.Library;
using Connect.Repositories;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging.Abstractions;
using Serilog.Core;

namespace Connect.Tests;

/// <summary>The app's repositories on a temporary data folder, joined as the app joins them; nothing reaches the network.</summary>
public sealed class TestRepositories : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory("zensavex").FullName;
    public readonly ConnectionManager Connection;
    public readonly DeviceRepository Devices;
    public readonly SiteRepository Sites;

    public TestRepositories()
    {
        Global.AppDataDirectory = Folder;
        var rest = new DeviceRestClient(NullLogger<DeviceRestClient>.Instance);
        Connection = new ConnectionManager(NullLogger<ConnectionManager>.Instance, rest,
            new TCPCommander(NullLogger<TCPCommander>.Instance), new Registration(NullLogger<Registration>.Instance),
            new FirmwareHandler(NullLogger<FirmwareHandler>.Instance, rest));
        ISiteRepository? sites = null;
        Devices = new DeviceRepository(NullLogger<DeviceRepository>.Instance, Connection, new Lazy<ISiteRepository>(() => sites!), new ARP(NullLogger<ARP>.Instance));
        Sites = new SiteRepository(NullLogger<SiteRepository>.Instance, Connection, Devices);
        sites = Sites;
        Devices.Init(true);
        Sites.Init(true);
        Sites.DetectCurrentSiteAsync().Wait();
    }

    public SettingsRepository NewSettingsRepository()
    {
        var repository = new SettingsRepository(NullLogger<SettingsRepository>.Instance, Connection, new LoggingLevelSwitch(), new Lazy<ISiteRepository>(Sites));
        repository.Init(true);
        return repository;
    }

    public void Dispose() => Directory.Delete(Folder, true);
}
