/*
 * Presents firmware files for the selected device and sends the chosen one to it. The firmware
 * repository fills FirmwareList, and BuildDisplayList filters it by the device's IsPlus flag into
 * DisplayList, a list of friendly names. Setting SelectedFriendlyName maps a name back to a
 * FirmwareFile and copies its type flags into the view. LoadFromFileAsync reads a file from disk,
 * refreshes the list and selects the entry with the same hash. SendToDeviceAsync transfers the
 * selection through the device repository, optionally waits for a reboot and loads the default
 * configuration. Init(true) and Init(false) must be paired so the repository event handlers are
 * added and removed once each.
 */
using System.Collections.ObjectModel;
using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.REST;
using Connect.Repositories;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels
{
    public class FirmwareViewModel : ViewModelDeviceBase
    {
        #region Declarations & Constructor

        private readonly ILogger<FirmwareViewModel> _logger;
        private readonly IFirmwareRepository _firmwareRepo;

        /// <summary>
        /// Backing field for SelectedFirmwareFile; it starts as an empty FirmwareFile (constructed
        /// with true), which stands for no selection.
        /// </summary>
        FirmwareFile _firmwareObject;
        ObservableCollection<FirmwareFile> _firmwareList;
        ObservableCollection<string> _displayList;
        /// <summary>
        /// Exists only while SendToDeviceAsync waits for a reboot; Init(false) cancels it to end
        /// that wait, and the finally block in SendToDeviceAsync disposes and clears it.
        /// </summary>
        private CancellationTokenSource? _cancellationTokenSource;

        public FirmwareViewModel(ILogger<FirmwareViewModel> logger, IDeviceRepository deviceRepo, IFirmwareRepository firmwareRepo)
            : base(logger, deviceRepo)
        {
            _logger = logger;
            _firmwareRepo = firmwareRepo;
            _firmwareObject = new FirmwareFile(true);
            _firmwareList = [];
            _displayList = [];
        }

        #endregion // Declarations & Constructor

        #region Properties

        public FirmwareFile SelectedFirmwareFile
        {
            get { return _firmwareObject; }
            set
            {
                _firmwareObject = value;
                RaisePropertyChanged(nameof(SelectedFirmwareFile));
            }
        }

        public ObservableCollection<FirmwareFile> FirmwareList
        {
            get { return _firmwareList; }
            set
            {
                _firmwareList = value;
                RaisePropertyChanged(nameof(FirmwareList));
            }
        }

        public ObservableCollection<string> DisplayList
        {
            get { return _displayList; }
            set
            {
                _displayList = value;
                RaisePropertyChanged(nameof(DisplayList));
            }
        }

        string _selectedFriendlyName;
        /// <summary>
        /// Setting a name selects the first FirmwareList entry whose FriendlyName matches ignoring
        /// case, or an empty FirmwareFile when none matches, then mirrors that file's flags into
        /// IsBinary through IsCertificate. SendEnabled depends only on the name being non-empty, so
        /// a name with no match still enables sending, while SendToDeviceAsync returns false for
        /// the empty file.
        /// </summary>
        public string SelectedFriendlyName
        {
            get => _selectedFriendlyName;
            set
            {
                _selectedFriendlyName = value;
                SendEnabled = !string.IsNullOrEmpty(_selectedFriendlyName);
                if (_firmwareList.Any(f => string.Equals(f.FriendlyName, value, StringComparison.OrdinalIgnoreCase)))
                {
                    SelectedFirmwareFile = _firmwareList.Where(f => string.Equals(f.FriendlyName, value, StringComparison.OrdinalIgnoreCase)).First();
                }
                else
                {
                    SelectedFirmwareFile = new FirmwareFile(true); // empty item
                }
                // An empty selection sets every flag to false instead of reading them from the
                // empty object.
                if (SelectedFirmwareFile.IsEmpty == false)
                {
                    IsBinary = SelectedFirmwareFile.IsBinary;
                    IsWeb = SelectedFirmwareFile.IsWeb;
                    IsDatabase = SelectedFirmwareFile.IsDatabase;
                    IsLatest = SelectedFirmwareFile.IsLatest;
                    IsCertificate = SelectedFirmwareFile.IsCertificate;
                }
                else
                {
                    IsBinary = false;
                    IsWeb = false;
                    IsDatabase = false;
                    IsLatest = false;
                    IsCertificate = false;
                }
                RaisePropertyChanged(nameof(SelectedFriendlyName));
            }
        }

        bool _sendEnabled;
        public bool SendEnabled
        {
            get { return _sendEnabled; }
            set
            {
                _sendEnabled = value;
                RaisePropertyChanged(nameof(SendEnabled));
            }
        }

        bool _isBinary;
        public bool IsBinary
        {
            get { return _isBinary; }
            set
            {
                _isBinary = value;
                RaisePropertyChanged(nameof(IsBinary));
            }
        }

        bool _isWeb;
        public bool IsWeb
        {
            get { return _isWeb; }
            set
            {
                _isWeb = value;
                RaisePropertyChanged(nameof(IsWeb));
            }
        }

        bool _isDatabase;
        public bool IsDatabase
        {
            get { return _isDatabase; }
            set
            {
                _isDatabase = value;
                RaisePropertyChanged(nameof(IsDatabase));
            }
        }

        bool _isLatest;
        public bool IsLatest
        {
            get { return _isLatest; }
            set
            {
                _isLatest = value;
                RaisePropertyChanged(nameof(IsLatest));
            }
        }

        bool _isCertificate;
        public bool IsCertificate
        {
            get { return _isCertificate; }
            set
            {
                _isCertificate = value;
                RaisePropertyChanged(nameof(IsCertificate));
            }
        }

        /// <summary>
        /// Position in DisplayList of the entry marked latest, as returned by BuildDisplayList; it
        /// is -1 when no filtered entry is latest.
        /// </summary>
        int _latestVersionIndex;
        public int LatestVersionIndex
        {
            get { return _latestVersionIndex; }
            set
            {
                _latestVersionIndex = value;
                RaisePropertyChanged(nameof(LatestVersionIndex));
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// With setObjects true the same two handlers are subscribed to both repositories' events;
        /// with false any reboot wait is cancelled, the handlers are removed and the selection and
        /// lists are reset. Because += adds a handler on every call, a second Init(true) without an
        /// Init(false) between them makes each event reach the handler twice.
        /// </summary>
        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", "Init", setObjects);
            base.Init(setObjects);

            if (setObjects)
            {
                _firmwareRepo.UpdateDeviceAsync += Repo_UpdateDevice;
                _firmwareRepo.StatusUpdateAsync += Repo_StatusText;
                DeviceRepo.UpdateDeviceAsync += Repo_UpdateDevice;
                DeviceRepo.StatusUpdateAsync += Repo_StatusText;
                IsBinary = false;
                IsWeb = false;
                IsDatabase = false;
            }
            else
            {
                if (_disposed) return;

                _cancellationTokenSource?.Cancel();

                _firmwareRepo.UpdateDeviceAsync -= Repo_UpdateDevice;
                _firmwareRepo.StatusUpdateAsync -= Repo_StatusText;
                DeviceRepo.UpdateDeviceAsync -= Repo_UpdateDevice;
                DeviceRepo.StatusUpdateAsync -= Repo_StatusText;

                // Assigns the field directly, so no SelectedFirmwareFile change notification is
                // raised here.
                _firmwareObject = new FirmwareFile(true);
                _displayList.Clear();
                _firmwareList.Clear();
                IsBinary = false;
                IsWeb = false;
                IsDatabase = false;
            }
        }

        /// <summary>
        /// Refreshes FirmwareList in place instead of replacing the collection, so bindings to the
        /// existing instance see the change. Without a selected device the list is loaded, but
        /// DisplayList and LatestVersionIndex keep their previous values. Failures are logged and
        /// recorded on SelectedDevice instead of propagating.
        /// </summary>
        public async Task GetAsync()
        {
            const string currentMethod = nameof(GetAsync);

            try
            {
                List<FirmwareFile> firmwareFiles = await _firmwareRepo.GetFirmwareListAsync();
                FirmwareList.Clear();
                FirmwareList.AddRange(firmwareFiles);
                if (HasSelectedDevice == false) return;
                LatestVersionIndex = BuildDisplayList();
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, SelectedDevice, ex);
                SelectedDevice.AddError(ex, nameof(GetAsync));
            }
        }

        /// <summary>
        /// Method populates the DisplayList with a list of FriendlyNames
        /// </summary>
        /// <returns>index in list corresponding to the latest firmware version</returns>
        protected int BuildDisplayList()
        {
            bool isPlus = SelectedDevice.IsPlus;
            int currentIndex = -1;
            int selectedIndex = 0;

            // The names go into a new collection that is assigned in one step, so the view sees
            // one DisplayList replacement rather than one event per added name.
            ObservableCollection<string> displayList = [];

            // Only files whose IsPlus matches the device are listed, sorted by Ordering. Example:
            // three matching files with Ordering 2, 1 and 3, where the Ordering 3 file is latest,
            // give their names in the order 1, 2, 3 and a return value of 2; if none is latest the
            // result stays -1.
            foreach (FirmwareFile firmwareFile in FirmwareList.Where(f => f.IsPlus == isPlus).OrderBy(f => f.Ordering))
            {
                displayList.Add(firmwareFile.FriendlyName);
                if (firmwareFile.IsLatest) currentIndex = selectedIndex;
                selectedIndex++;
            }

            DisplayList = displayList;
            return currentIndex;
        }

        /// <summary>
        /// Resets to the empty placeholder; unlike setting SelectedFriendlyName, this leaves
        /// SendEnabled and the type flags unchanged.
        /// </summary>
        public void ClearSelectedFirmware()
        {
            SelectedFirmwareFile = new FirmwareFile(true);
        }

        /// <summary>
        /// Method returns the currently-latest firmware version for a device type.
        /// </summary>
        /// <param name="isPlus">boolean indicating if it is a Plus device</param>
        /// <returns>string containing the Version property</returns>
        public static string LatestVersion(bool isPlus)
        {
            // Every device that is not Plus gets the Current32FWVersion value from Global.
            if (isPlus == false) return Global.Current32FWVersion;
            return Global.CurrentPlusFWVersion;
        }

        /// <summary>
        /// Method builds a FirmwareFile object from the passed fullpath string, compares the Hash against the
        /// known firmware files to see if it is a match, then updates the user interface.
        /// </summary>
        /// <param name="fullPath">String containing the fully-qualified location of the file.</param>
        /// <returns>String empty string if successful, otherwise an error string</returns>
        public async Task<string> LoadFromFileAsync(string fullPath)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(LoadFromFileAsync), fullPath);
            // An invalid result stops here, and the caller receives the InvalidFirmwareFile
            // message instead of an empty string.
            FirmwareFile newFile = _firmwareRepo.ReadLocalFirmwareFile(fullPath);
            if (newFile.IsValid == false) return DisplayStrings.InvalidFirmwareFile;
            // Marks the file as latest when its version equals the global current version for its
            // device type; an unequal version leaves IsLatest as read.
            if (newFile.Version == LatestVersion(newFile.IsPlus)) newFile.IsLatest = true;

            // was the file selected from outside of our folder?  Copy it.
            if (fullPath.Contains(AppSettings.LocalFirmwareFolder, StringComparison.OrdinalIgnoreCase) == false)
            {
                _firmwareRepo.SaveLocalFirmwareFile(newFile);
                await _firmwareRepo.SaveFirmwareFileLocallyAsync(newFile);
            }

            // Reloading after the save lets a copied file appear in the list before matching.
            List<FirmwareFile> firmwareFiles = await _firmwareRepo.GetFirmwareListAsync();
            FirmwareList.Clear();
            FirmwareList.AddRange(firmwareFiles);

            // try to match against existing head unit firmware options
            if (FirmwareList.Any(f => f.Hash == newFile.Hash))
            {
                SelectedFirmwareFile = FirmwareList.Where(f => f.Hash == newFile.Hash).First();
            }
            else
            {
                SelectedFirmwareFile = new FirmwareFile(true);
            }
            // The index returned here is discarded, so LatestVersionIndex keeps its earlier value,
            // and SelectedFriendlyName is not updated by this method.
            BuildDisplayList();

            return string.Empty;
        }

        /// <summary>
        /// Method sends the selected firmware file to the selected device.
        /// </summary>
        /// <returns>Task</returns>
        public async Task<bool> SendToDeviceAsync()
        {
            // Returns false without side effects when there is no device or only the empty
            // placeholder is selected.
            if (HasSelectedDevice == false || SelectedFirmwareFile.IsEmpty == true) return false;

            const string currentMethod = nameof(SendToDeviceAsync);

            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                // A file not held locally is downloaded first; a failed download is reported
                // through the status text and an alert, and the send ends.
                if (SelectedFirmwareFile.IsLocal == false)
                {
                    if (await _firmwareRepo.SaveRemoteFirmwareFileAsync(SelectedFirmwareFile) == false)
                    {
                        string message = string.Format(DisplayStrings.UnableToRetrieveFile, DisplayStrings.Firmware);
                        await UpdateStatusAsync(message);
                        await ViewModelBase.DisplayAlert(DisplayStrings.UpdateClientCertificate, message, DisplayStrings.OK);
                        return false;
                    }
                }
                // Sending the version the device already reports needs user confirmation, and
                // answering No returns false.
                if (SelectedFirmwareFile.Version == SelectedDevice.FirmwareVersion)
                {
                    if (await ViewModelBase.DisplayAlert(DisplayStrings.UpdateFirmware, DisplayStrings.FirmwareMatchesCurrent, DisplayStrings.Yes, DisplayStrings.No) == false) return false;
                }
                await UpdateStatusAsync(string.Format(DisplayStrings.SendingToDevice, SelectedFirmwareFile, SelectedDevice));
                SendFileResults results = await DeviceRepo.SendFirmwareToDeviceAsync(SelectedFirmwareFile);
                LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, results);
                if (results.Success == false) return false;
                if (results.ReflashNeeded == true)
                {
                    // The device record takes the new version before the reboot wait, so it
                    // already shows the sent version while the device reflashes.
                    SelectedDevice.FirmwareVersion = SelectedFirmwareFile.Version;
                    await UpdateDeviceAsync(SelectedDevice);
                    await UpdateStatusAsync(DisplayStrings.WaitingReflash);

                    // Stored in a field so that Init(false) can cancel the wait from outside this
                    // method.
                    _cancellationTokenSource = new CancellationTokenSource();

                    if (await DeviceRepo.WaitForRebootAsync(true, true, _cancellationTokenSource.Token))
                    {
                        await UpdateStatusAsync(DisplayStrings.ReflashCompleted);
                    }
                    else
                    {
                        await UpdateStatusAsync(DisplayStrings.ReflashFailed);
                        return false;
                    }
                }
                // True only when every stage succeeds. Example: with Success true, ReflashNeeded
                // false and LoadDefaultConfig true, the result is whatever
                // LoadFactoryDefaultConfigAsync returns; with LoadDefaultConfig false it is true
                // at once.
                return (results.LoadDefaultConfig == false || await DeviceRepo.LoadFactoryDefaultConfigAsync());
            }
            catch (OperationCanceledException)
            {
                // A cancellation from Init(false) during the reboot wait lands here and is logged
                // as information, not as an error.
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "WaitForRebootAsync was canceled.");
                return false;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, SelectedDevice, ex);
                SelectedDevice.AddError(ex, nameof(SendToDeviceAsync));
                return false;
            }
            finally
            {
                // Runs on every exit path; clearing the field means a later Init(false) finds null
                // and skips the cancel.
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Handles UpdateDeviceAsync events from both repositories by passing the event's device to
        /// UpdateDeviceAsync.
        /// </summary>
        private async Task Repo_UpdateDevice(object sender, DeviceEventArgs e)
        {
            await UpdateDeviceAsync(e.Device);
        }

        /// <summary>
        /// Here it only logs the device address and yields; being virtual, it can be replaced by
        /// derived types. SendToDeviceAsync also calls it after a reflash.
        /// </summary>
        protected virtual async Task UpdateDeviceAsync(Device device)
        {
            LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(UpdateDeviceAsync), device.IPAddress);
            await Task.Yield();
        }

        #endregion // Methods
    }
}
