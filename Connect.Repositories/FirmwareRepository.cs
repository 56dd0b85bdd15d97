using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models;
using Connect.Models.EventHandlers;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.Repositories;

/// <summary>
/// FirmwareListRepository -  The Repository class is the code that handles the creation, caching, and accessing of Firmware data
/// </summary>
public sealed class FirmwareRepository : BaseRepository, IFirmwareRepository
{
    #region Private variables

    private ILogger<FirmwareRepository> _logger;
    private FirmwareList _firmwareFiles;
    private FirmwareList _localFirmwareList;
    private FirmwareList _remoteFirmwareList;

    private CertificateList _certificateFiles;
    private CertificateList _localCertificateList;
    private CertificateList _remoteCertificateList;
    private string _certFilename;

    #endregion

    #region Events

    public event StatusTextEventHandler? StatusUpdateAsync;
    public event UpdateDeviceEventHandler? UpdateDeviceAsync;

    #endregion

    #region Init functions

    /// <summary>
    /// The firmware list file name is not set here; Init(true) sets Filename, so Init must run
    /// before any firmware read or write.
    /// </summary>
    public FirmwareRepository(ILogger<FirmwareRepository> logger, IConnectionManager connectionManager)
        : base(logger, connectionManager)
    {
        _logger = logger;
        // Every list starts empty rather than null, so the Count checks and Clear calls below work
        // before any fetch has happened.
        _firmwareFiles = [];
        _localFirmwareList = [];
        _remoteFirmwareList = [];
        _certificateFiles = [];
        _localCertificateList = [];
        _remoteCertificateList = [];
        _certFilename = "certificates.json";
    }

    /// <summary>
    /// Inits the with settings.
    /// </summary>
    public override void Init(bool setObjects)
    {
        // The base class is initialised on every call, including repeat calls that return early
        // below.
        base.Init(setObjects);
        if (setObjects)
        {
            // Repeat calls return early so the status handler is subscribed only once and messages
            // are not forwarded twice.
            if (_initialized) return;

            Filename = "firmware.json";

            ConnectionManager.StatusUpdateAsync += ConnectionManager_StatusUpdate;
            _initialized = true;
        }
        else
        {
            if (_disposed) return;

            // Unsubscribing stops connection manager status messages from being forwarded to this
            // repository's listeners.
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

    private async Task OnUpdateDeviceAsync(Models.Entities.Device device)
    {
        if (UpdateDeviceAsync != null)
        {
            // Handlers are awaited one after another in subscription order. An exception from one
            // handler stops the handlers after it.
            var delegates = UpdateDeviceAsync.GetInvocationList();
            foreach (UpdateDeviceEventHandler eventListener in delegates.Cast<UpdateDeviceEventHandler>())
            {
                await eventListener(this, new DeviceEventArgs(device));
            }
        }
        // Yielding makes callers resume asynchronously even when there are no subscribers.
        await Task.Yield();
    }
    private async Task OnStatusUpdateAsync(string message)
    {
        const string currentMethod = nameof(OnStatusUpdateAsync);
        LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, message);

        if (StatusUpdateAsync != null)
        {
            var delegates = StatusUpdateAsync.GetInvocationList();
            foreach (StatusTextEventHandler eventListener in delegates.Cast<StatusTextEventHandler>())
            {
                await eventListener(this, new StatusTextEventArgs(message));
            }
        }
        await Task.Yield();
    }

    #endregion

    #region File Read / Write


    /// <summary>
    /// Gets the file list. This is a combination of files stored locally and files that exist on the registration server.
    /// </summary>
    /// <returns>List&lt;CertificateFile&gt;.</returns>
    public async Task<List<CertificateFile>> GetCertificateListAsync()
    {
        //first fetch from both sources
        if (_certificateFiles.Count == 0)
        {
            // The remote list is fetched before the local one. Both fetches happen only while the
            // merged list is empty, so an empty result from both sources is fetched again on every
            // call.
            await FetchCertificateFromRegistation();
            FetchCertificateListFromDisk();
        }

        //combine the lists together, using local data over remote
        MergeCertificateLists();

        return _certificateFiles;
    }

    /// <summary>
    /// Gets the file list. This is a combination of files stored locally and files that exist on the registration server.
    /// </summary>
    /// <returns>List&lt;FirmwareFile&gt;.</returns>
    public async Task<List<FirmwareFile>> GetFirmwareListAsync()
    {
        //first fetch from both sources
        if (_firmwareFiles.Count == 0)
        {
            // The order matters: the registration fetch sets the global current versions, and the
            // disk read uses them to recompute IsLatest.
            await FetchFirmwareFromRegistation();
            FetchFirmwareListFromDisk();
        }

        //combine the lists together, using local data over remote
        MergeFirmwareLists();

        return _firmwareFiles;
    }

    /// <summary>
    /// Saves the file to local folder
    /// </summary>
    /// <param name="file">The file.</param>
    /// <returns>Task&lt;System.Boolean&gt;.</returns>
    /// <exception cref="System.ArgumentNullException">file</exception>
    public async Task<bool> SaveCertificateFileLocallyAsync(CertificateFile file)
    {
        const string currentMethod = nameof(SaveCertificateFileLocallyAsync);

        ArgumentNullException.ThrowIfNull(file);

        file.IsLocal = true;
        // The whole local list is written out, not just this file. The file stays in the in-memory
        // list even if the write below fails and false is returned.
        _localCertificateList.Add(file);

        try
        {
            //save to file
            string data = CertificateList.Serialize(_localCertificateList);
            await WriteLinesAsync(_certFilename, data);
            return true;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            return false;
        }
    }

    /// <summary>
    /// Saves the firmware to local folder
    /// </summary>
    /// <param name="file">The file.</param>
    /// <returns>Task&lt;System.Boolean&gt;.</returns>
    /// <exception cref="System.ArgumentNullException">file</exception>
    public async Task<bool> SaveFirmwareFileLocallyAsync(FirmwareFile file)
    {
        const string currentMethod = nameof(SaveFirmwareFileLocallyAsync);

        ArgumentNullException.ThrowIfNull(file);

        file.IsLocal = true;
        _localFirmwareList.Add(file);

        try
        {
            //save to file
            string data = FirmwareList.Serialize(_localFirmwareList);
            // This overload writes to Filename, which Init(true) sets.
            await WriteLinesAsync(data);
            return true;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            return false;
        }
    }

    public void SaveLocalCertificateFile(CertificateFile file)
    {
        string filename = Path.GetFileNameWithoutExtension(file.Filename);
        string ext = Path.GetExtension(file.Filename);

        var matches = _localCertificateList.Where(f => f.Thumbprint == file.Thumbprint).ToList();
        // A suffix is added only when a local entry with the same thumbprint has different
        // content. If the hash matches, the original name is kept.
        if (matches.Count > 0 && matches.Where(f => f.Hash != file.Hash).ToList().Count > 0)
        {
            // The suffix has minute precision, so "cert.pem" becomes "cert-" plus 12 digits plus
            // ".pem". Two saves in the same minute get the same name.
            filename += "-" + DateTime.Now.ToString("yyyyMMddHHmm");
        }

        // The file's name is changed here, so the list saved afterwards records the suffixed name.
        file.Filename = filename + ext;
        ConnectionManager.SaveCertificateToLocalFolder(file);
    }

    public void SaveLocalFirmwareFile(FirmwareFile file)
    {
        string filename = Path.GetFileNameWithoutExtension(file.Filename);
        string ext = Path.GetExtension(file.Filename);

        // A firmware file counts as the same release when both IsPlus and Version match, and it is
        // then told apart by hash as for certificates.
        var matches = _localFirmwareList.Where(f => f.IsPlus == file.IsPlus && f.Version == file.Version).ToList();
        if (matches.Count > 0 && matches.Where(f => f.Hash != file.Hash).ToList().Count > 0)
        {
            filename += "-" + DateTime.Now.ToString("yyyyMMddHHmm");
        }

        file.Filename = filename + ext;
        ConnectionManager.SaveFirmwareToLocalFolder(file);
    }

    /// <summary>
    /// Saves the remote certificate file.
    /// </summary>
    /// <param name="file">The file.</param>
    public async Task<bool> SaveRemoteCertificateFileAsync(CertificateFile file)
    {
        await OnStatusUpdateAsync(string.Format(DisplayStrings.SavingLocal, file));

        //fetch the file from the registration
        file.Data = await ConnectionManager.GetFileFromRegistrationAsync(file.Filename, "", true);

        //did we get the data back
        if (file.Data.Length == 0)
        {
            return false;
        }
        file.IsLocal = true;
        // The hash must be set before SaveLocalCertificateFile, which compares hashes to decide
        // whether to rename the file.
        file.Hash = ConnectionManager.HashFirmwareData(file.Data);
        //save to local Registration folder
        SaveLocalCertificateFile(file);
        //then update registration list
        return await this.SaveCertificateFileLocallyAsync(file);
    }

    /// <summary>
    /// Saves the remote firmware file.
    /// </summary>
    /// <param name="file">The file.</param>
    public async Task<bool> SaveRemoteFirmwareFileAsync(FirmwareFile file)
    {
        await OnStatusUpdateAsync(string.Format(DisplayStrings.SavingLocal, file));

        //fetch the file from the registration
        file.Data = await ConnectionManager.GetFileFromRegistrationAsync(file.Filename, file.Url, true);

        //did we get the data back
        if (file.Data.Length == 0)
        {
            return false;
        }

        file.IsLocal = true;
        file.Hash = ConnectionManager.HashFirmwareData(file.Data);
        //save to local Registration folder
        SaveLocalFirmwareFile(file);
        //then update registration list
        return await SaveFirmwareFileLocallyAsync(file);
    }

    /// <summary>
    /// Reads local file.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <returns>FirmwareLocal.</returns>
    /// <exception cref="System.ArgumentException">filename</exception>
    public CertificateFile ReadLocalCertificateFile(string filename)
    {
        ArgumentException.ThrowIfNullOrEmpty(filename);

        return ConnectionManager.GetLocalCertificateFile(filename);
    }

    /// <summary>
    /// Reads local file.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <returns>FirmwareLocal.</returns>
    /// <exception cref="System.ArgumentException">filename</exception>
    public FirmwareFile ReadLocalFirmwareFile(string filename)
    {
        ArgumentException.ThrowIfNullOrEmpty(filename);

        return ConnectionManager.GetLocalFirmwareFile(filename, "");
    }

    #endregion

    #region Fetch file list from HTTP

    private async Task FetchCertificateFromRegistation()
    {
        //fetch download files list
        _remoteCertificateList = await ConnectionManager.GetCertificateFilesAsync();
    }

    /// <summary>
    /// Fetch the firmware file list from the registration
    /// </summary>
    /// <returns></returns>
    private async Task FetchFirmwareFromRegistation()
    {
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(FetchFirmwareFromRegistation));

        //fetch download files list
        _remoteFirmwareList = await ConnectionManager.GetFirmwareFilesAsync();

        //now we have the CURRENT version numbers, we can save them globally
        Global.CurrentPlusFWVersion = _remoteFirmwareList.Where(l => l.IsPlus && l.IsLatest).FirstOrDefault()?.Version ?? "0.0";
        Global.Current32FWVersion = _remoteFirmwareList.Where(l => !l.IsPlus && l.IsLatest).FirstOrDefault()?.Version ?? "0.0";
    }
    #endregion

    #region Fetch file list from disk

    /// <summary>
    /// Fetches the certificate list from a local cached file.
    /// </summary>
    private void FetchCertificateListFromDisk()
    {
        const string currentMethod = nameof(FetchCertificateListFromDisk);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            //if file doesn't exist, just return
            if (!File.Exists(FullPath(_certFilename)))
            {
                return;
            }
            // Clearing happens only after the file is confirmed to exist. A missing file leaves
            // the previous local list in place.
            _localCertificateList.Clear(); // To avoid merge issues down the line, incase the file has changed
            foreach (var file in CertificateList.Deserialize(ReadLines(_certFilename)))
            {
                // Entries whose file is missing from LocalFirmwareFolder are dropped. Certificates
                // are also looked up in that folder.
                bool localExists = File.Exists(Path.Combine(AppSettings.LocalFirmwareFolder, file.Filename));
                if (localExists)
                {
                    //In case this value was not set previously
                    file.IsLocal = true;
                    _localCertificateList.Add(file);
                }
            }
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
        }
    }

    /// <summary>
    /// Fetches the firmware list from a local cached file
    /// </summary>
    private void FetchFirmwareListFromDisk()
    {
        const string currentMethod = nameof(FetchFirmwareListFromDisk);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        string data = string.Empty;
        try
        {
            //if file doesn't exist, just return
            if (!File.Exists(FullPath(Filename)))
            {
                return;
            }

            data = ReadLines();
            // An empty file leaves the previous local list unchanged.
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            //file exists, so lets read it in and see what we have
            var fileList = FirmwareList.Deserialize(data);
            // The list is cleared only after deserialising succeeds. A parse exception keeps the
            // previous list.
            _localFirmwareList.Clear(); // To avoid merge issues down the line, incase the file has changed
            foreach (var file in fileList)
            {
                var localExists = File.Exists(Path.Combine(AppSettings.LocalFirmwareFolder, file.Filename));
                if (localExists)
                {
                    file.IsLocal = true;
                    // Entries whose version does not parse are dropped. A parsed version is
                    // normalised, so "1.02" compares as "1.2" against the global string.
                    if (Version.TryParse(file.Version, out var compVersion))
                    {
                        if (compVersion != null)
                        {
                            var versionString = compVersion.ToString();

                            // The stored IsLatest is ignored and recomputed from the versions just
                            // fetched from the registration.
                            file.IsLatest = false;

                            if (file.IsPlus && versionString == Global.CurrentPlusFWVersion)
                            {
                                file.IsLatest = true;
                            }
                            else if (!file.IsPlus && versionString == Global.Current32FWVersion)
                            {
                                file.IsLatest = true;
                            }

                            _localFirmwareList.Add(file);
                        }
                    }
                }
            }

        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, data, ex);
        }
    }


    private void MergeCertificateLists()
    {
        // The merged list is rebuilt from scratch each time, and local entries are added first so
        // they win over remote ones.
        _certificateFiles.Clear();

        foreach (var localFile in _localCertificateList)
        {
            _certificateFiles.Add(localFile);
        }

        // Add files from the remote list that are not already present
        foreach (var remoteFile in _remoteCertificateList)
        {
            // Certificates are matched by file name only, ignoring case. Because the merged list
            // grows inside this loop, a name repeated in the remote list is added only once.
            bool exists = _certificateFiles.Where(
                f => string.Equals(f.Filename, remoteFile.Filename, StringComparison.OrdinalIgnoreCase)
            ).Any();
            if (!exists)
            {
                _certificateFiles.Add(remoteFile);
            }
        }
    }

    private void MergeFirmwareLists()
    {
        _firmwareFiles.Clear();

        _firmwareFiles.AddRange(_localFirmwareList);

        // A remote firmware entry is skipped if either its file name or its friendly name matches
        // an entry already in the merged list, ignoring case.
        var filesToAdd = _remoteFirmwareList.Where(remoteFile =>
                    !_firmwareFiles.Any(existingFile =>
                        string.Equals(existingFile.Filename, remoteFile.Filename, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(existingFile.FriendlyName, remoteFile.FriendlyName, StringComparison.OrdinalIgnoreCase)
                        ));

        _firmwareFiles.AddRange(filesToAdd);
    }

    #endregion
}
