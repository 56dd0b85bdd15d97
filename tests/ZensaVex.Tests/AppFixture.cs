using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Stubs.Device;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;

namespace ZensaVex.Tests;

/// <summary>
/// The app, started once from its own start (MauiProgram, App, AppShell) on a temporary data folder, beside the
/// stand-in controllers (a Plus at 127.0.0.2, an EIDC32 at 127.0.0.3), sign-in and registration servers.
/// </summary>
public sealed class AppFixture : IDisposable
{
    public const string PlusPassword = "plus-secret";
    public static readonly string[] StandInArguments =
        ["--plus", $"127.0.0.2,password={PlusPassword},version=1.2.0", "--eidc32", "127.0.0.3,version=2.230.0",
         "--account", "admin:secret:Supervisor:integrator", "--account", "clerk:secret:User", "--reboot-seconds", "1"];

    public readonly string Folder = Directory.CreateTempSubdirectory("zensavex-app").FullName;
    public readonly DeviceStandIn StandIn = DeviceStandIn.Start(StandInArguments);
    public readonly Application Application;

    public AppFixture()
    {
        // Screen.Start must run before Screen.Services is used below.
        Application = Screen.Start(Folder);
        // What a user enters on the settings page: the Plus's web password and the registration server.
        var settings = Screen.Services.GetRequiredService<ISettingsRepository>();
        // A constructor cannot await, so it blocks until the settings are saved on the main
        // thread; no test starts before they are.
        MainThread.InvokeOnMainThreadAsync(async () =>
        {
            Settings data = await settings.GetSettingsAsync();
            data.EIDCPlusPassword = PlusPassword;
            data.RegistrationPrimary = "127.0.0.1:18443";
            await settings.SaveAsync(data);
        }).GetAwaiter().GetResult();
    }

    public IDeviceRepository Devices => Screen.Services.GetRequiredService<IDeviceRepository>();

    /// <summary>As a user: discovers 127.0.0.2–127.0.0.3 (unless the device list has the device), then picks the
    /// device on the device list, which opens DeviceDetailView with it selected.</summary>
    public async Task<Device> SelectDeviceAsync(string ipAddress)
    {
        if (!Devices.Devices.Any(d => d.IPAddress == ipAddress && !d.InErrorState))
            await DiscoverAsync("127.0.0.2", "127.0.0.3", 2);
        // Single throws if discovery did not add the device, or added it twice.
        Device device = Devices.Devices.Single(d => d.IPAddress == ipAddress);
        await Screen.GoAsync("//DeviceListView");
        await Eventually(() => Screen.Model as IDeviceListViewModelCommands);
        Screen.Run("ViewDetailsCommand", device.Id);
        await Until(() => Screen.Model is IDeviceViewModelCommands { SelectedDevice: { } selected } && selected.IPAddress == ipAddress);
        return device;
    }

    /// <summary>As a user: on DiscoverView enters the range and runs Discover, then waits on DeviceListView until the
    /// scan it starts is done and the list shows what it found.</summary>
    public async Task<Connect.ViewModels.DeviceListViewModel> DiscoverAsync(string start, string end, int found)
    {
        // TrySetResult does not throw if a second completion arrives before the handler is
        // removed.
        var completed = new TaskCompletionSource();
        Task Completed(object sender, EventArgs e)
        {
            completed.TrySetResult();
            return Task.CompletedTask;
        }
        await OpenDiscoverAsync();
        Screen.Set("StartAddress", start);
        Screen.Set("EndAddress", end);
        // Subscribed after the range is typed and before the command runs, so the completion
        // cannot be missed. The finally removes it so later scans never reach this source.
        // WaitAsync throws TimeoutException after 30 s.
        Devices.DiscoverCompletedAsync += Completed;
        try
        {
            Screen.Run("DiscoverCommand");
            await completed.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }
        finally
        {
            Devices.DiscoverCompletedAsync -= Completed;
        }
        // The scan can be done before the list is; only entries no longer InProgress count.
        return await Eventually(() => Screen.Model is Connect.ViewModels.DeviceListViewModel { DiscoverInProgress: false } list
            && list.DeviceList.Count(d => !d.InProgress) == found ? list : null);
    }

    /// <summary>After a test that changed a controller for good (its points, firmware, password): the stand-in puts it
    /// back as it started, and the app forgets it, so the next SelectDeviceAsync discovers it again.</summary>
    public async Task RestoreAsync(string ipAddress)
    {
        // ToList copies the matches first, because removing from the collection while enumerating
        // it would throw.
        StandIn.Restore(ipAddress);
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            foreach (Device device in Devices.Devices.Where(d => d.IPAddress == ipAddress).ToList())
                Devices.Devices.Remove(device);
        });
    }

    /// <summary>Opens DiscoverView and waits until it has loaded, as a user sees it before typing (the first time,
    /// after discover.json is written).</summary>
    public static async Task<Connect.ViewModels.DiscoverViewModel> OpenDiscoverAsync()
    {
        await Screen.GoAsync("//DiscoverView");
        await Microsoft.Maui.StandIn.WaitIdleAsync(TimeSpan.FromSeconds(10));
        return (Connect.ViewModels.DiscoverViewModel)Screen.Model!;
    }

    /// <summary>Waits for what the page's appearing and the commands do in the background; looks on the UI thread,
    /// as the screen does, between the UI thread's work.</summary>
    public static async Task<T> Eventually<T>(Func<T?> value, int seconds = 10) where T : class
    {
        // Up to seconds × 20 tries 50 ms apart: the default 10 s gives 200 tries. The time spent
        // on the main thread adds to this.
        for (var waited = 0; waited < seconds * 20; waited++)
        {
            T? found = null;
            await MainThread.InvokeOnMainThreadAsync(() => found = value());
            if (found is not null)
                return found;
            await Task.Delay(50);
        }
        throw new TimeoutException("The screen did not get there in time.");
    }

    /// <summary>
    /// Any non-null result ends the wait, so the string only marks that the condition held.
    /// </summary>
    public static Task Until(Func<bool> condition, int seconds = 10) => Eventually(() => condition() ? "" : null, seconds);

    /// <summary>Waits for something that is asked of the controller or the app's repositories.</summary>
    public static async Task WaitForAsync(Func<Task<bool>> done, int seconds = 10)
    {
        // done is checked before the first delay and runs on the calling thread, not the UI
        // thread. seconds × 20 + 1 delays are allowed before the timeout.
        for (var waited = 0; !await done(); waited++)
        {
            if (waited > seconds * 20)
                throw new TimeoutException("The controller did not get there in time.");
            await Task.Delay(50);
        }
    }

    /// <summary>Taps a named element of the page, as a user does, and waits for what its handler does.</summary>
    public static async Task TapAsync(string name, int times = 1)
    {
        Screen.Tap(name, times);
        await Microsoft.Maui.StandIn.WaitIdleAsync(TimeSpan.FromSeconds(10));
    }

    /// <summary>The next alert or prompt the app shows.</summary>
    public static async Task<ShownDialog> NextDialog(int shownBefore) =>
        await Eventually(() => Microsoft.Maui.StandIn.Shown.Skip(shownBefore).FirstOrDefault());

    public void Dispose()
    {
        StandIn.Dispose();
        Directory.Delete(Folder, true);
    }
}

[CollectionDefinition("App")]
public sealed class AppCollection : ICollectionFixture<AppFixture>;
