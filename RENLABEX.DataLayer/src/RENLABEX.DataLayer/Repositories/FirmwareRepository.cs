/*
 * Keeps the firmware and certificate catalogues by joining what ConnectionManager reports from the
 * registration service with the entries recorded in two JSON files on disk. The Get*ListAsync
 * methods fetch the remote list and then the disk list only while the merged collection is empty.
 * They merge on every call, with local entries placed first and remote ones added only when no
 * local entry already shares their name. Saving a remote file downloads and hashes it, renames it
 * if it clashes with a stored entry, hands it to ConnectionManager for storage and rewrites the
 * whole JSON record. Status text from ConnectionManager is relayed to this class's own subscribers
 * while Init(true) has attached the handler.
 */
using Common.Library;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.EventHandlers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Collections.ObjectModel;
using System.Text.Json;

/// <summary>
/// Namespace holding the data access layer of the RENLABEX.NET application
/// </summary>
namespace RENLABEX.DataLayer;

public class FirmwareRepository : TextRepository, IFirmwareRepository
{
    /// <summary>
    /// Starts as the no-op NullLogger instance, and nothing in this class assigns another, so its
    /// log calls write nothing.
    /// </summary>
    private ILogger<FirmwareRepository> _logger = NullLogger<FirmwareRepository>.Instance;

    public FirmwareRepository()
        : base()
    {
    }

    public event StatusTextEventHandler? StatusUpdateAsync;

    public event UpdateDeviceEventHandler? UpdateDeviceAsync;

    public override void Init(bool setObjects)
    {
        base.Init(setObjects);

        if (setObjects)
        {
            // Repeat Init(true) calls return here, which keeps the status handler from being
            // attached twice and relaying each message twice.
            if (_initialized)
            {
                return;
            }

            // These are relative names; FullPath resolves them when the code checks whether a file
            // exists.
            Filename = "renlabex_firmware.txt";
            _certFilename = "renlabex_certificates.txt";

            ConnectionManager.StatusUpdateAsync += ConnectionManager_StatusUpdate;
            _initialized = true;
        }
        else
        {
            // Init(false) detaches the relay, except after disposal.
            if (_disposed)
            {
                return;
            }

            ConnectionManager.StatusUpdateAsync -= ConnectionManager_StatusUpdate;
        }
    }

    private async Task ConnectionManager_StatusUpdate(object sender, StatusTextEventArgs e)
    {
        await OnStatusUpdateAsync(e.Message);
    }

    private async Task ConnectionManager_UpdateDevice(object sender, DeviceEventArgs e)
    {
        await OnUpdateDeviceAsync(e.Device);
    }

    private async Task OnUpdateDeviceAsync(Device device)
    {
        if (UpdateDeviceAsync != null)
        {
            var invocationList = UpdateDeviceAsync.GetInvocationList();

            foreach (UpdateDeviceEventHandler handler in from x in invocationList
                                                         select (UpdateDeviceEventHandler)x)
            {
                // Handlers run one after another in subscription order, and each is awaited before
                // the next starts. An exception from one handler stops the rest and reaches the
                // caller.
                await handler(this, new DeviceEventArgs(device));
            }
        }

        // Task.Yield makes the method give control back to its caller at least once, even when no
        // handler is attached.
        await Task.Yield();
    }

    private async Task OnStatusUpdateAsync(string message)
    {
        _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(OnStatusUpdateAsync), message);
        if (StatusUpdateAsync != null)
        {
            var invocationList = StatusUpdateAsync.GetInvocationList();

            foreach (StatusTextEventHandler handler in from x in invocationList
                                                       select (StatusTextEventHandler)x)
            {
                // Same sequential, awaited pattern as the device event, so status messages reach
                // subscribers in order.
                await handler(this, new StatusTextEventArgs(message));
            }
        }

        await Task.Yield();
    }

    /// <summary>
    /// This is the merged collection handed to callers. The same instance is cleared and refilled
    /// on every Get call, so bound views receive change notifications instead of a new object.
    /// </summary>
    private readonly ObservableCollection<FirmwareFile> _firmwareFiles = [];
    private readonly ObservableCollection<CertificateFile> _certificateFiles = [];
    /// <summary>
    /// Mirrors the JSON record on disk; each Save*LocallyAsync call serializes the whole list, not
    /// just the new entry.
    /// </summary>
    private readonly ICollection<FirmwareFile> _localFirmwareList = [];
    private readonly ICollection<CertificateFile> _localCertificateList = [];
    /// <summary>
    /// Set only by the fetch methods; holds the registration service's answer that the merge step
    /// reads.
    /// </summary>
    private ICollection<FirmwareFile> _remoteFirmwareList;
    private ICollection<CertificateFile> _remoteCertificateList;
    private string _certFilename;

    public async Task<ObservableCollection<CertificateFile>> GetCertificateListAsync()
    {
        // Fetching happens only while the merged list is empty, on the first call or after a merge
        // that produced nothing. Later calls re-merge the cached lists.
        if (_certificateFiles.Count == 0)
        {
            await FetchCertificateFromRegistation();
            FetchCertificateListFromDisk();
        }

        MergeCertificateLists();

        return _certificateFiles;
    }

    public async Task<ObservableCollection<FirmwareFile>> GetFirmwareListAsync()
    {
        if (_firmwareFiles.Count == 0)
        {
            // This must run before the disk read. It sets Global.CurrentPlusFWVersion and
            // Current32FWVersion, which FetchFirmwareListFromDisk compares against to set
            // IsLatest.
            await FetchFirmwareFromRegistation();

            FetchFirmwareListFromDisk();
        }

        MergeFirmwareLists();

        return _firmwareFiles;
    }

    public async Task<bool> SaveCertificateFileLocallyAsync(CertificateFile file)
    {
        var currentMethod = nameof(SaveCertificateFileLocallyAsync);
        ArgumentNullException.ThrowIfNull(file, nameof(file));

        file.IsLocal = true;
        // The entry is appended before writing, so if the write fails it stays in memory and false
        // is returned.
        _localCertificateList.Add(file);

        try
        {
            var data = JsonSerializer.Serialize(_localCertificateList, Global.SerializationOptions);

            await WriteLinesAsync(_certFilename, data);
            return true;
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return false;
        }
    }

    public async Task<bool> SaveFirmwareFileLocallyAsync(FirmwareFile file)
    {
        var currentMethod = nameof(SaveFirmwareFileLocallyAsync);
        ArgumentNullException.ThrowIfNull(file, nameof(file));

        file.IsLocal = true;

        _localFirmwareList.Add(file);

        try
        {
            var data = JsonSerializer.Serialize(_localFirmwareList, Global.SerializationOptions);

            // Firmware uses the overload without a file name, pairing with the parameterless
            // ReadLines() in FetchFirmwareListFromDisk; certificates pass _certFilename
            // explicitly.
            await WriteLinesAsync(data);
            return true;
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return false;
        }
    }

    public void SaveLocalCertificateFile(CertificateFile file)
    {
        var filename = Path.GetFileNameWithoutExtension(file.Filename);
        var extension = Path.GetExtension(file.Filename);

        // For certificates, a clash means a stored entry with the same Thumbprint.
        var files = _localCertificateList.Where(f => f.Thumbprint == file.Thumbprint).ToList();

        if (files.Count > 0)
        {
            if (files.Where(f => f.Hash != file.Hash).ToList().Count > 0)
            {
                filename += "-" + DateTime.Now.ToString("yyyyMMddHHmm");
            }
        }

        file.Filename = filename + extension;

        ConnectionManager.SaveCertificateToLocalFolder(file);
    }

    public void SaveLocalFirmwareFile(FirmwareFile file)
    {
        var filename = Path.GetFileNameWithoutExtension(file.Filename);
        var extension = Path.GetExtension(file.Filename);

        // For firmware, a clash means a stored entry with the same IsPlus flag and Version.
        var files = _localFirmwareList.Where(f => f.IsPlus == file.IsPlus && f.Version == file.Version).ToList();

        if (files.Count > 0)
        {
            // The name changes only if a clashing entry has a different Hash. It then gets a
            // minute-resolution timestamp before the extension, e.g. fw.bin becomes
            // fw-<yyyyMMddHHmm>.bin. With no clash, or only equal hashes, the name is kept.
            if (files.Where(f => f.Hash != file.Hash).ToList().Count > 0)
            {
                filename += "-" + DateTime.Now.ToString("yyyyMMddHHmm");
            }
        }

        // This rewritten Filename is the one later serialized and the one
        // FetchFirmwareListFromDisk looks for in Global.LocalFirmwareFolder.
        file.Filename = filename + extension;

        ConnectionManager.SaveFirmwareToLocalFolder(file);
    }

    public async Task<bool> SaveRemoteCertificateFileAsync(CertificateFile file)
    {
        await OnStatusUpdateAsync(string.Format(DisplayStrings.SavingLocal, file));

        // Certificates are requested with an empty URL; firmware passes its own Url.
        file.Data = await ConnectionManager.GetFileFromRegistrationAsync(file.Filename, string.Empty, true);

        // An empty download ends here with false, before anything is renamed, stored or recorded.
        if (file.Data.Length == 0)
        {
            return false;
        }

        file.IsLocal = true;
        // The hash must be set before SaveLocalCertificateFile, which compares it with the stored
        // entries.
        file.Hash = ConnectionManager.HashFirmwareData(file.Data);

        // Renaming runs before the record update, because the clash check looks only at entries
        // already in the list, and the JSON then stores the final name.
        SaveLocalCertificateFile(file);

        return await SaveCertificateFileLocallyAsync(file);
    }

    public async Task<bool> SaveRemoteFirmwareFileAsync(FirmwareFile file)
    {
        await OnStatusUpdateAsync(string.Format(DisplayStrings.SavingLocal, file));

        file.Data = await ConnectionManager.GetFileFromRegistrationAsync(file.Filename, file.Url, true);

        if (file.Data.Length == 0)
        {
            return false;
        }

        file.IsLocal = true;
        // Hash is set first because SaveLocalFirmwareFile compares it against stored entries of
        // the same version.
        file.Hash = ConnectionManager.HashFirmwareData(file.Data);

        SaveLocalFirmwareFile(file);

        return await SaveFirmwareFileLocallyAsync(file);
    }

    public CertificateFile ReadLocalCertificateFile(string filename)
    {
        // Null or empty names throw before ConnectionManager is asked.
        ArgumentException.ThrowIfNullOrEmpty(filename, nameof(filename));

        return ConnectionManager.GetLocalCertificateFile(filename);
    }

    public FirmwareFile ReadLocalFirmwareFile(string filename)
    {
        ArgumentException.ThrowIfNullOrEmpty(filename, nameof(filename));

        return ConnectionManager.GetLocalFirmwareFile(filename, string.Empty);
    }

    private async Task FetchCertificateFromRegistation()
    {
        _remoteCertificateList = await ConnectionManager.GetCertificateFilesAsync();
    }

    private async Task FetchFirmwareFromRegistation()
    {
        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(FetchFirmwareFromRegistation));

        _remoteFirmwareList = await ConnectionManager.GetFirmwareFilesAsync();

        // Takes the first remote entry flagged IsLatest for each line, Plus and non-Plus. When
        // none exists the version falls back to "0.0", which the disk check then compares against.
        Global.CurrentPlusFWVersion = (from l in _remoteFirmwareList
                                       where l.IsPlus && l.IsLatest
                                       select l)
                                        .FirstOrDefault()?.Version ?? "0.0";

        Global.Current32FWVersion = (from l in _remoteFirmwareList
                                     where !l.IsPlus && l.IsLatest
                                     select l)
                                    .FirstOrDefault()?.Version ?? "0.0";
    }

    private void FetchCertificateListFromDisk()
    {
        var currentMethod = nameof(FetchCertificateListFromDisk);

        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        var content = string.Empty;

        try
        {
            // A missing record file leaves the current local list untouched.
            if (!File.Exists(FullPath(_certFilename)))
            {
                return;
            }

            content = ReadLines(_certFilename);

            if (!string.IsNullOrEmpty(content))
            {
                var files = JsonSerializer.Deserialize<ICollection<CertificateFile>>(content, Global.SerializationOptions);

                // The list is cleared only after deserialization succeeds, so malformed JSON,
                // which throws and is logged, keeps the previous list.
                _localCertificateList.Clear();

                if (files != null)
                {
                    foreach (var file in files)
                    {
                        // Entries whose file is no longer in Global.LocalFirmwareFolder are
                        // dropped; certificates are looked up in that same folder.
                        if (File.Exists(Path.Combine(Global.LocalFirmwareFolder, file.Filename)))
                        {
                            file.IsLocal = true;
                            _localCertificateList.Add(file);
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
        }
    }

    private void FetchFirmwareListFromDisk()
    {
        var currentMethod = nameof(FetchFirmwareListFromDisk);

        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        var content = string.Empty;

        try
        {
            if (!File.Exists(FullPath(Filename)))
            {
                return;
            }

            content = ReadLines();

            if (!string.IsNullOrEmpty(content))
            {
                var files = JsonSerializer.Deserialize<ICollection<FirmwareFile>>(content, Global.SerializationOptions);

                _localFirmwareList.Clear();

                if (files != null)
                {
                    foreach (var file in files)
                    {
                        if (File.Exists(Path.Combine(Global.LocalFirmwareFolder, file.Filename)))
                        {
                            file.IsLocal = true;

                            // Entries whose Version does not parse are skipped. Parsing normalizes
                            // the text, e.g. "01.2" becomes "1.2", which then matches a remote
                            // latest version of "1.2". The stored IsLatest is recomputed for each
                            // kept entry.
                            if (Version.TryParse(file.Version, out Version? v))
                            {
                                if (v != null)
                                {
                                    var version = v.ToString();

                                    file.IsLatest = false;
                                    if (file.IsPlus && version == Global.CurrentPlusFWVersion)
                                    {
                                        file.IsLatest = true;
                                    }
                                    else if (!file.IsPlus && version == Global.Current32FWVersion)
                                    {
                                        file.IsLatest = true;
                                    }

                                    _localFirmwareList.Add(file);
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, content, e);
        }
    }

    private void MergeCertificateLists()
    {
        // The list is rebuilt from scratch: local entries first, then remote ones whose Filename
        // matches no entry already present, ignoring case. A remote file stored under the same
        // name therefore appears once, as its local entry.
        _certificateFiles.Clear();

        foreach (CertificateFile file in _localCertificateList)
        {
            _certificateFiles.Add(file);
        }

        foreach (CertificateFile file in _remoteCertificateList)
        {
            if (!_certificateFiles.Where(f => string.Equals(f.Filename, file.Filename, StringComparison.OrdinalIgnoreCase)).Any())
            {
                _certificateFiles.Add(file);
            }
        }
    }

    private void MergeFirmwareLists()
    {
        _firmwareFiles.Clear();

        _firmwareFiles.AddRange(_localFirmwareList);

        // Firmware also counts a case-insensitive FriendlyName match as already present, so a
        // renamed local copy still hides its remote entry when the friendly names agree.
        var missingRemoteFiles = _remoteFirmwareList
            .Where(remoteFile => !_firmwareFiles.Any(existingFile =>
                string.Equals(existingFile.Filename, remoteFile.Filename, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(existingFile.FriendlyName, remoteFile.FriendlyName, StringComparison.OrdinalIgnoreCase)));

        _firmwareFiles.AddRange(missingRemoteFiles);
    }
}
