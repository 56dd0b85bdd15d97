/*
 * Holds the outbound hosted configuration being edited and moves it between the UI and the device
 * repository, either for one selected device or as a template for all devices in bulk mode.
 * GetAsync reads a device's configuration and turns its numeric RetryInterval into one of the
 * three display strings that Init builds. SelectedRetryIntervalName writes the chosen list index
 * back into the configuration. SendAsync and SaveAsync push the current configuration out, and
 * LoadConfigAsync pulls one in. BulkSendAsync walks every repository device, copies only the
 * template's host addresses onto each device's own configuration, and gathers failures by category
 * into static serial-number lists that are shown in BadStatusText. Init(true) must run first so
 * the retry list has entries for GetAsync to index.
 */
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using System.Collections.ObjectModel;

namespace Connect.ViewModels
{
    public class HostedConfigViewModel : ViewModelDeviceBase
    {
        private ILogger<HostedConfigViewModel> _logger;
        private HostedConfig _outboundConfig;
        private string _statusText;
        private string _badStatusText;
        private bool _inProgress;
        private ObservableCollection<string> _retryIntervalList;
        private string _selectedRetryInterval;
        /// <summary>
        /// When true, StatusText is kept locally in _statusText instead of being read from and
        /// written through to the selected device, so BulkSendAsync can report on many devices in
        /// one text.
        /// </summary>
        public bool BulkMode { get; set; }

        public HostedConfigViewModel(ILogger<HostedConfigViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
        {
            _logger = logger;
            // The OutboundConfigData getter replaces this starting instance on its first read
            // whenever it reports IsEmpty.
            _outboundConfig = new HostedConfig(true);
            _statusText = string.Empty;
            _badStatusText = string.Empty;
            _retryIntervalList = [];
            _selectedRetryInterval = string.Empty;
        }

        public HostedConfig OutboundConfigData
        {
            get
            {
                // Lazily swaps an empty configuration for a fresh one carrying the selected
                // device's IsPlus flag, then raises a change notification from inside the getter
                // so bindings pick up the new instance; SelectedDevice must be set before the
                // first read.
                if (_outboundConfig.IsEmpty)
                {
                    _outboundConfig = new HostedConfig
                    {
                        IsPlus = SelectedDevice.IsPlus
                    };
                    RaisePropertyChanged(nameof(OutboundConfigData));
                }

                return _outboundConfig;
            }

            set
            {
                _outboundConfig = value;
                RaisePropertyChanged("OutboundConfigData");
            }
        }

        public bool UpdateInProgress
        {
            get => _inProgress;
            set
            {
                _inProgress = value;
                RaisePropertyChanged("UpdateInProgress");
            }
        }

        public override string StatusText
        {
            // In bulk mode the text lives in this view model; otherwise the getter reads the
            // device's StatusText and the setter hands the value to the base class.
            get => BulkMode ? _statusText : SelectedDevice.StatusText;

            set
            {
                if (BulkMode)
                {
                    _statusText = value;
                    RaisePropertyChanged("StatusText");
                    // HasStatusText is computed from StatusText, so it needs its own notification
                    // each time the text changes.
                    RaisePropertyChanged("HasStatusText");
                }
                else
                {
                    base.StatusText = value;
                }
            }
        }

        public override bool HasStatusText
        {
            get => !string.IsNullOrEmpty(StatusText);
            // The assigned value is ignored; any assignment only re-raises the notification so
            // bindings re-read the computed getter.
            set => RaisePropertyChanged("HasStatusText");
        }

        public string BadStatusText
        {
            get => _badStatusText;
            set
            {
                _badStatusText = value;
                RaisePropertyChanged("BadStatusText");
                // HasBadStatusText is computed from this field, so both names are announced
                // together.
                RaisePropertyChanged("HasBadStatusText");
            }
        }

        public bool HasBadStatusText
        {
            get => !string.IsNullOrEmpty(_badStatusText);
            // The assigned value is ignored; setting this only forces bindings to re-evaluate the
            // getter.
            set => RaisePropertyChanged("HasBadStatusText");
        }

        public ObservableCollection<string> RetryIntervalList
        {
            get => _retryIntervalList;
            set
            {
                _retryIntervalList = value;
                RaisePropertyChanged("RetryIntervalList");
            }
        }

        public string SelectedRetryIntervalName
        {
            get => _selectedRetryInterval;
            set
            {
                _selectedRetryInterval = value;
                // The list position becomes the numeric retry interval, so picking the third entry
                // stores RetryInterval 2 and a name missing from the list stores -1. It writes to
                // the backing field directly and so bypasses the lazy replacement in
                // OutboundConfigData.
                _outboundConfig.RetryInterval = _retryIntervalList.IndexOf(value);
                RaisePropertyChanged("SelectedRetryIntervalName");
            }
        }

        #region Interface Methods

        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[2]
            {
                "Init",
                setObjects
            });
            base.Init(setObjects);
            if (setObjects)
            {
                // The order of these three entries defines the RetryInterval encoding: index 0 is
                // default, 1 random, 2 increasing. The list is assigned to the field, so no
                // RetryIntervalList notification is raised.
                _retryIntervalList = new ObservableCollection<string>();
                _retryIntervalList.Add(DisplayStrings.OB_RETRY_WAIT_SECONDS_DEFAULT);
                _retryIntervalList.Add(DisplayStrings.OB_RETRY_WAIT_SECONDS_RANDOM);
                _retryIntervalList.Add(DisplayStrings.OB_RETRY_WAIT_SECONDS_INCREASING);
            }
        }

        #endregion

        #region Async Methods

        public async Task<HostedConfig> GetAsync()
        {
            string currentMethod = "GetAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });
            try
            {
                // Without a selected device this returns a HostedConfig(false) and leaves both the
                // edit buffer and the retry selection untouched.
                if (!HasSelectedDevice)
                {
                    return new HostedConfig(false);
                }
                var config = await DeviceRepo.GetHostedConfigAsync(false, SelectedDevice.Gizmo);
                if (config.IsEmpty)
                {
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", new object[3] { currentMethod, "Outbound Configuration is empty", SelectedDevice });
                    // An empty reply resets only the edit buffer to a blank configuration with the
                    // device's IsPlus; the device's own HostedConfig is left as it was.
                    OutboundConfigData = new HostedConfig { IsPlus = SelectedDevice.IsPlus };
                }
                else if (!SelectedDevice.IsEmpty)
                {
                    // A non-empty reply is stored on both the device and the edit buffer in a
                    // single chained assignment.
                    SelectedDevice.HostedConfig = OutboundConfigData = config;
                }
                // An out-of-range stored interval falls back to the first entry. Through the
                // setter this also rewrites RetryInterval to 0, so a stored 5 is shown as the
                // default and saved back as 0.
                if (config.RetryInterval >= 0 && config.RetryInterval < _retryIntervalList.Count)
                {
                    SelectedRetryIntervalName = _retryIntervalList[config.RetryInterval];
                }
                else
                {
                    SelectedRetryIntervalName = _retryIntervalList[0];
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and, when a real device is selected, recorded on it; the
                // method still returns whatever OutboundConfigData holds at that point.
                LogException(_logger, currentMethod, SelectedDevice, ex);
                if (!SelectedDevice.IsEmpty)
                {
                    SelectedDevice.AddError(ex, "GetAsync");
                }
            }

            return OutboundConfigData;
        }

        public async Task<bool> SendAsync()
        {
            string currentMethod = "SendAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });
            try
            {
                // Returns false without sending when the buffer is empty or when
                // AssignSelectedDeviceAsync("") reports failure.
                if (OutboundConfigData.IsEmpty)
                {
                    return false;
                }
                else if (!await AssignSelectedDeviceAsync(""))
                {
                    return false;
                }
                else
                {
                    //* Update the device object to avoid refreshing the data
                    if (!SelectedDevice.IsEmpty)
                    {
                        SelectedDevice.HostedConfig = OutboundConfigData;
                    }

                    // Uses the overload without a Gizmo argument, whereas BulkSendAsync passes
                    // each device's Gizmo explicitly.
                    return await DeviceRepo.SendHostedConfigAsync(OutboundConfigData);
                }
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, SelectedDevice, ex);
                if (!SelectedDevice.IsEmpty)
                {
                    SelectedDevice.AddError(ex, "SendAsync");
                }

                return false;
            }
        }

        public async Task LoadConfigAsync()
        {
            string currentMethod = "LoadConfigAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });
            try
            {
                // The edit buffer is replaced only by a non-empty result. Failures are logged
                // only; they are not put on the device or in StatusText.
                var outboundConfigData = await DeviceRepo.GetHostedConfigAsync(true, SelectedDevice.Gizmo);
                if (!outboundConfigData.IsEmpty)
                {
                    OutboundConfigData = outboundConfigData;
                }
            }
            catch (Exception x)
            {
                LogException(_logger, currentMethod, x);
            }
        }

        public async Task SaveAsync()
        {
            string currentMethod = "SaveAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });
            try
            {
                await DeviceRepo.SaveHostedConfigAsync(OutboundConfigData);
            }
            catch (Exception x)
            {
                LogException(_logger, currentMethod, x);
                // Save failures appear through StatusText, which outside bulk mode is written to
                // the selected device.
                StatusText = x.Message;
            }
        }

        public async Task BulkSendAsync()
        {
            string currentMethod = "BulkSendAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });
            // Clears the static failure flags and serial lists before the loop, so serials from an
            // earlier bulk run are not appended to.
            UpdateInProgress = true;
            ShowingUnauthorizedMessage = false;
            ShowingCantLoadConfigMessage = false;
            ShowingFailedToSendConfigMessage = false;
            UnauthorizedSerialList = string.Empty;
            CantLoadConfigSerialList = string.Empty;
            FailedToSendConfigSerialList = string.Empty;
            BadStatusText = string.Empty;
            try
            {
                // An empty template aborts the whole run. Early returns still pass through
                // finally, which clears the selection and UpdateInProgress.
                if (OutboundConfigData.IsEmpty)
                {
                    return;
                }
                else if (DeviceRepo.Devices.Count == 0)
                {
                    LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                    {
                        currentMethod,
                        "No devices found to send the configuration to"
                    });
                    return;
                }

                string successList = string.Empty;

                foreach (var device in DeviceRepo.Devices)
                {
                    // Selecting each device in turn means the catch block logs and records the
                    // error against the device that was being processed when it failed.
                    SelectedDevice = device;
                    if (device.Unauthorized)
                    {
                        await ShowBadMessageAsync(device.SerialNumber, BadStatusMessageType.Unauthorized);
                        LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                        {
                            currentMethod,
                            string.Format(DisplayStrings.DeviceUnauthorized, device.SerialNumber)
                        });
                        continue;
                    }
                    else if(device.HostedConfig.IsEmpty)
                    {
                        StatusText = string.Format(DisplayStrings.LoadingHostedConfig, device);
                        LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                        {
                            currentMethod,
                            string.Format(DisplayStrings.CouldNotLoadHostedConfig, device.SerialNumber)
                        });
                        var hostedConfig = await DeviceRepo.GetHostedConfigAsync(false, device.Gizmo);
                        if (hostedConfig.IsEmpty)
                        {
                            await ShowBadMessageAsync(device.SerialNumber, BadStatusMessageType.CouldNotLoadConfig);
                            LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                            {
                                currentMethod,
                                _statusText
                            });
                            continue;
                        }
                        else
                        {
                            device.HostedConfig = hostedConfig;
                        }
                    }

                    // Only the two host addresses are copied from the template; every other
                    // setting keeps the device's own value.
                    device.HostedConfig.PrimaryHostAddress = OutboundConfigData.PrimaryHostAddress;
                    device.HostedConfig.SecondaryHostAddress = OutboundConfigData.SecondaryHostAddress;
                    if (!await DeviceRepo.SendHostedConfigAsync(device.HostedConfig, device.Gizmo))
                    {
                        await ShowBadMessageAsync(device.SerialNumber, BadStatusMessageType.FailedToSendConfig);
                        LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                        {
                            currentMethod,
                            string.Format(DisplayStrings.FailedToSendConfig, device.SerialNumber)
                        });
                    }
                    else
                    {
                        // Builds a comma-joined list of successful serials, for example "A1" and
                        // then "A1, B2", and rewrites StatusText with the whole list after each
                        // success.
                        if (!string.IsNullOrEmpty(successList))
                        {
                            successList += ", ";
                        }
                        successList += device.SerialNumber;
                        StatusText = string.Format(DisplayStrings.ConfigSent, successList);
                        // Yields so the awaiting context can process pending work, such as the
                        // status update, before the loop moves on.
                        await Task.Yield();
                        LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[2]
                        {
                            currentMethod,
                            _statusText
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop, so the devices after the failing one are not sent
                // to.
                StatusText = ex.Message;
                await Task.Yield();
                LogException(_logger, currentMethod, SelectedDevice, ex);
                SelectedDevice.AddError(ex, "BulkSendAsync");
            }
            finally
            {
                // Always leaves an empty Device selected after a bulk run, whether it completed,
                // returned early or threw.
                SelectedDevice = new Device(true);
                UpdateInProgress = false;
                await Task.Yield();
            }
        }

        /// <summary>
        /// These are static, so every instance of this view model shares them; BulkSendAsync resets
        /// them at its start.
        /// </summary>
        private static bool ShowingUnauthorizedMessage = false;
        private static bool ShowingCantLoadConfigMessage = false;
        private static bool ShowingFailedToSendConfigMessage = false;
        private static string UnauthorizedSerialList = string.Empty;
        private static string CantLoadConfigSerialList = string.Empty;
        private static string FailedToSendConfigSerialList = string.Empty;
        private enum BadStatusMessageType
        {
            Unauthorized,
            CouldNotLoadConfig,
            FailedToSendConfig
        }
        /// <summary>
        /// Adds the serial to its category's list, where the first serial replaces the list and
        /// later ones are comma-joined. It then rebuilds BadStatusText from every active category,
        /// one line each, in a fixed order.
        /// </summary>
        private async Task ShowBadMessageAsync(string serialNumber, BadStatusMessageType messageType)
        {
            switch (messageType)
            {
                case BadStatusMessageType.Unauthorized:
                    if (!ShowingUnauthorizedMessage)
                    {
                        UnauthorizedSerialList = serialNumber;
                        ShowingUnauthorizedMessage = true;
                    }
                    else
                    {
                        UnauthorizedSerialList += $", {serialNumber}";
                    }
                    break;
                case BadStatusMessageType.CouldNotLoadConfig:
                    if (!ShowingCantLoadConfigMessage)
                    {
                        CantLoadConfigSerialList = serialNumber;
                        ShowingCantLoadConfigMessage = true;
                    }
                    else
                    {
                        CantLoadConfigSerialList += $", {serialNumber}";
                    }
                    break;
                case BadStatusMessageType.FailedToSendConfig:
                    if (!ShowingFailedToSendConfigMessage)
                    {
                        FailedToSendConfigSerialList = serialNumber;
                        ShowingFailedToSendConfigMessage = true;
                    }
                    else
                    {
                        FailedToSendConfigSerialList += $", {serialNumber}";
                    }
                    break;
            }

            var badStatusMessage = string.Empty;
            string theMessageArray;
            if (ShowingUnauthorizedMessage)
            {
                // A comma means more than one serial, so "S1, S2" selects the plural
                // DevicesUnauthorized format and "S1" the singular one.
                theMessageArray = UnauthorizedSerialList.Contains(',') ? DisplayStrings.DevicesUnauthorized : DisplayStrings.DeviceUnauthorized;
                badStatusMessage += string.Format(theMessageArray, UnauthorizedSerialList) + Environment.NewLine;
            }
            if (ShowingCantLoadConfigMessage)
            {
                // This category uses one format whatever the number of serials.
                badStatusMessage += string.Format(DisplayStrings.CouldNotLoadHostedConfig, CantLoadConfigSerialList) + Environment.NewLine;
            }
            if (ShowingFailedToSendConfigMessage)
            {
                theMessageArray = FailedToSendConfigSerialList.Contains(',') ? DisplayStrings.FailedToSendConfigMult : DisplayStrings.FailedToSendConfig;
                badStatusMessage += string.Format(theMessageArray, FailedToSendConfigSerialList) + Environment.NewLine;
            }
            // TrimEnd drops the newline left after the last line.
            BadStatusText = badStatusMessage.TrimEnd();
            await Task.Yield();
        }
        #endregion
    }
}
