using System.ComponentModel;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Connect.Library;
using Connect.Repositories.Interfaces;
using ZensaVex.CommandClasses;
using ZensaVex.Host;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>The firmware and certificate updates (DeviceDetailView → FirmwareView / CertificateView) against the
/// stand-in EIDC Plus and registration server.</summary>
[Collection("App")]
public class FirmwareTests(AppFixture app)
{
    /// <summary>A firmware package as one is shipped: a manifest (*_full.xml) naming a web folder, a database folder,
    /// a certificate and the image, whose MODEL and VERSION lines the controller reads.</summary>
    string Package(string version, string model = "EIDC+")
    {
        // For example, version "1.4.0" gives eIDCX_1_4_0.zip holding eIDCX_1_4_0_full.xml.
        string name = $"eIDCX_{version.Replace('.', '_')}";
        // CreateDirectory returns the folder if it already exists, so several packages can share
        // it.
        string path = Path.Combine(Directory.CreateDirectory(Path.Combine(app.Folder, "packages")).FullName, name + ".zip");
        using ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create);
        // Each entry stream is disposed before the next entry is created. A ZipArchive in Create
        // mode allows only one open entry stream at a time.
        void Add(string entry, string text)
        {
            using Stream stream = zip.CreateEntry(entry).Open();
            stream.Write(Encoding.ASCII.GetBytes(text));
        }
        // The folder and file names in the manifest must match the entries added below.
        Add($"{name}_full.xml", $"""
            <?xml version="1.0" standalone="yes"?>
            <UpgradeFileDataSet xmlns="http://tempuri.org/UpgradeFileDataSet.xsd">
              <WebUpdate UpdateFolder="web" Generation="EIDC+" Version="{version}" MD5="" />
              <DatabaseUpdate UpdateFolder="db" Generation="EIDC+" Version="{version}" MD5="" />
              <CertificateUpdate UpdateFile="root.der" Generation="EIDC+" Version="{version}" />
              <FirmwareUpdate UpdateFile="eidcplus.bin" Generation="EIDC+" Version="{version}" MD5="" />
            </UpgradeFileDataSet>
            """);
        Add("web/index.htm", "<html>stand-in</html>");
        Add("db/POINTS/points.db", "points");
        Add("root.der", "certificate");
        // A model other than EIDC+ gives an image the controller refuses, which the refused-file
        // test relies on.
        Add("eidcplus.bin", $"MODEL={model}\nVERSION={version}\nBUILDTIME=Jun 01 2025 12:00:00\n");
        // The using declaration disposes the archive before the caller receives the path, so the
        // zip is complete by then.
        return path;
    }

    /// <summary>Records the status lines a page shows.</summary>
    static List<string> Statuses(INotifyPropertyChanged page, Func<string?> statusText)
    {
        var statuses = new List<string>();
        // The handler can run off the test thread, so the list is locked here and in Shows.
        page.PropertyChanged += (_, e) =>
        {
            // The text is read when the event fires; a null status is not recorded.
            if (e.PropertyName == "StatusText" && statusText() is { } text)
                lock (statuses) statuses.Add(text);
        };
        return statuses;
    }

    static bool Shows(List<string> statuses, string text)
    {
        lock (statuses) return statuses.Contains(text);
    }

    /// <summary>Opens FirmwareView for the Plus from its detail page, as the Firmware button does, and waits for the
    /// list from the registration server (firmware.json).</summary>
    async Task<(FirmwareViewModelCommands Page, List<string> Statuses)> OpenFirmwareAsync()
    {
        await app.SelectDeviceAsync("127.0.0.2");
        Screen.Run("ActionCommand", "firmware");
        var page = await Eventually(() => Screen.Model as FirmwareViewModelCommands);
        // The registration server's list must include EIDC+ 1.3.0, which the fetch test selects.
        await Until(() => page.DisplayList.Contains("EIDC+ 1.3.0"));
        // Recording starts only after the list has loaded, so statuses from opening the page are
        // not included.
        return (page, Statuses(page, () => page.StatusText));
    }

    [Fact]
    public async Task APackagePickedFromAFileIsSentReflashedAndTheDefaultsLoaded()
    {
        var (firmware, statuses) = await OpenFirmwareAsync();
        try
        {
            // The database is reset so that point 30 is empty. Loading the defaults after the
            // reflash fills it again, as checked at the end.
            Assert.True(await app.Devices.ResetDatabaseAsync());
            Assert.True((await app.Devices.GetPointAsync(30)).IsEmpty);

            // The queued path answers the next file picker that BrowseCommand opens.
            StandIn.PickedFiles.Enqueue(Package("1.4.0"));
            Screen.Run("BrowseCommand");
            await Until(() => firmware.SelectedFriendlyName == "EIDC+ 1.4.0");
            Assert.True(firmware.IsWeb && firmware.IsDatabase && firmware.IsBinary && firmware.SendEnabled);

            Screen.Run("SendCommand");

            // The app waits 30 s for the controller's reboot before it asks for its version.
            await Until(() => Shows(statuses, DisplayStrings.ReflashCompleted) || Shows(statuses, DisplayStrings.ReflashFailed), 60);
            string[] steps = [DisplayStrings.PreppingFiles, DisplayStrings.DownloadingCertificate, DisplayStrings.DownloadingBinary,
                DisplayStrings.SendingReflash, DisplayStrings.ReflashCompleted];
            // Only the known steps are kept, and Distinct folds repeated statuses. The steps must
            // then appear exactly in this order.
            lock (statuses) Assert.Equal(steps, statuses.Where(steps.Contains).Distinct());
            Assert.Equal("1.4.0", firmware.SelectedDevice.FirmwareVersion);
            await WaitForAsync(async () => !(await app.Devices.GetPointAsync(30)).IsEmpty);
        }
        finally
        {
            // The controller is put back as the other tests expect to find it, whether this test
            // passed or failed.
            await app.RestoreAsync("127.0.0.2");
        }
    }

    [Fact]
    public async Task TheCertificateFromTheListIsSentAndRefreshed()
    {
        await app.SelectDeviceAsync("127.0.0.2");
        Screen.Run("ActionCommand", "certificate");
        var certificate = await Eventually(() => Screen.Model as CertificateViewModelCommands);
        await Until(() => certificate.DisplayList.Contains("ZensaVex Stand-in Root"));
        List<string> statuses = Statuses(certificate, () => certificate.StatusText);

        Screen.Set("SelectedFriendlyName", "ZensaVex Stand-in Root");
        Screen.Run("SendCommand");

        await Until(() => Shows(statuses, DisplayStrings.SendingRefreshCert) || Shows(statuses, DisplayStrings.FailedToSendCertificate));
        string[] steps = [DisplayStrings.DownloadingCertificate, DisplayStrings.WantRefresh, DisplayStrings.SendingRefreshCert];
        // The failure status is kept by the filter so that a failed send shows up as a mismatch
        // instead of being filtered out.
        lock (statuses) Assert.Equal(steps, statuses.Where(steps.Append(DisplayStrings.FailedToSendCertificate).Contains).Distinct());
    }

    [Fact]
    public async Task APackageInTheFirmwareFolderThatNoListedHashMatchesIsNotSelected()
    {
        var (firmware, _) = await OpenFirmwareAsync();
        string package = Path.Combine(AppSettings.LocalFirmwareFolder, "eIDCX_1_5_0.zip");
        // The move overwrites any copy left in the firmware folder by an earlier run.
        File.Move(Package("1.5.0"), package, true);
        try
        {
            // The reference is kept so a rebuilt list can be told apart from the old one.
            var listBefore = firmware.DisplayList;
            StandIn.PickedFiles.Enqueue(package);
            Screen.Run("BrowseCommand");
            // The list is built anew once the package is read; the browse ends on the UI thread right after.
            await Until(() => !ReferenceEquals(firmware.DisplayList, listBefore));
            // This empty call waits until the browse's remaining work on the UI thread has run
            // before the checks.
            await MainThread.InvokeOnMainThreadAsync(() => { });

            Assert.True(firmware.SelectedFirmwareFile.IsEmpty);
            Assert.False(firmware.SendEnabled || firmware.IsBinary);
        }
        finally
        {
            File.Delete(package);
        }
    }

    [Fact]
    public async Task AFileTheControllerRefusesFailsTheUpdateWithoutAReflash()
    {
        var (firmware, statuses) = await OpenFirmwareAsync();
        StandIn.PickedFiles.Enqueue(Package("1.6.0", model: "EIDC32"));
        Screen.Run("BrowseCommand");
        await Until(() => firmware.SelectedFriendlyName == "EIDC+ 1.6.0");

        Screen.Run("SendCommand");

        await Until(() => Shows(statuses, DisplayStrings.FailedToSendFirmware) || Shows(statuses, DisplayStrings.SendingReflash), 30);
        // Either status ends the wait above; this check then requires that no reflash was sent.
        Assert.False(Shows(statuses, DisplayStrings.BinarySuccessful) || Shows(statuses, DisplayStrings.SendingReflash));
        Assert.NotEqual("1.6.0", firmware.SelectedDevice.FirmwareVersion);
    }

    [Fact]
    public async Task WithoutTheRegistrationServerAListedPackageCannotBeFetched()
    {
        var (firmware, statuses) = await OpenFirmwareAsync();
        var settings = Screen.Services.GetRequiredService<ISettingsRepository>();
        // Port 0 makes the system pick a free port. The listener is stopped at once, so nothing
        // answers on that port.
        var unused = new TcpListener(IPAddress.Loopback, 0);
        unused.Start();
        int port = ((IPEndPoint)unused.LocalEndpoint).Port;
        unused.Stop();
        await SetRegistrationServerAsync(settings, $"127.0.0.1:{port}");
        try
        {
            int shown = StandIn.Shown.Count;
            Screen.Set("SelectedFriendlyName", "EIDC+ 1.3.0");
            Screen.Run("SendCommand");

            ShownDialog alert = await Eventually(() => StandIn.Shown.Skip(shown).FirstOrDefault());
            Assert.Equal(DisplayStrings.UnableToRetrieveFile, alert.Message);
            Assert.False(Shows(statuses, DisplayStrings.StartedUpgrade));
        }
        finally
        {
            // The fixture's registration server is restored for the other tests.
            await SetRegistrationServerAsync(settings, "127.0.0.1:18443");
        }
    }

    /// <summary>Sets the registration server as the settings page saves it.</summary>
    static Task SetRegistrationServerAsync(ISettingsRepository settings, string server) => MainThread.InvokeOnMainThreadAsync(async () =>
    {
        Connect.Models.Entities.Settings data = await settings.GetSettingsAsync();
        data.RegistrationPrimary = server;
        // A failed save fails the test instead of going on with the old server.
        Assert.True(await settings.SaveAsync(data));
    });
}
