/*
 * Adds the commands a hosted configuration page binds to on top of HostedConfigViewModel, and
 * checks the outbound host settings before they are sent. Init creates six commands once and
 * resets the progress flag and status text on every call. Single-device sending trims and
 * validates OutboundConfigData against the selected device, fills in default ports and retry
 * intervals, and calls SendAsync. On success it stores the sent configuration on the device. Bulk
 * sending applies the same trimming and address checks against the mix of devices in the
 * repository, then calls BulkSendAsync.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses
{
    public sealed class HostedConfigViewModelCommands :
        HostedConfigViewModel,
        Interfaces.IHostedConfigViewModelCommands,
        Interfaces.IDeviceBaseViewModelCommands,
        Interfaces.IBaseViewModelCommands
    {
        private readonly ILogger<HostedConfigViewModelCommands> logger;

        public HostedConfigViewModelCommands(ILogger<HostedConfigViewModelCommands> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
        {
            this.logger = logger;
        }

        public ICommand? BackCommand { get; set; }
        public ICommand? SendToDeviceCommand { get; set; }
        public ICommand? DefaultConfigCommand { get; set; }
        public ICommand? LoadConfigCommand { get; set; }
        public ICommand? SaveConfigCommand { get; set; }
        public ICommand? BulkSendCommand { get; set; }

        /// <summary>
        /// Command creation depends on setObjects, but the reset of UpdateInProgress and StatusText
        /// below runs on every call. Each Init therefore starts with no update pending and an empty
        /// status.
        /// </summary>
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                BackCommand ??= new Command(async () => await GoBack());
                SendToDeviceCommand ??= new Command(async () => await ValidateInputAsync());
                DefaultConfigCommand ??= new Command(async () => await DefaultConfigAsync());
                LoadConfigCommand ??= new Command(async () => await LoadConfigAsync());
                SaveConfigCommand ??= new Command(async () => await SaveAsync());
                BulkSendCommand ??= new Command(async () => await ValidateBulkInputAsync());
            }

            UpdateInProgress = false;
            StatusText = string.Empty;
        }

        public async Task DefaultConfigAsync()
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(DefaultConfigAsync));
            // Task.FromResult returns an already completed task, so this await does not yield and
            // the rest of the method runs synchronously.
            await Task.FromResult(0);

            // An empty configuration is left untouched, and so is one flagged IsPlus. Only a
            // non-plus configuration gets the registration hosts, the same port for both hosts,
            // SSL with certificate verification, and the default retry intervals.
            if (OutboundConfigData.IsEmpty)
                return;

            if (!OutboundConfigData.IsPlus)
            {
                OutboundConfigData.PrimaryHostAddress = AppSettings.RegistrationPrimary;
                OutboundConfigData.SecondaryHostAddress = AppSettings.RegistrationSecondary;
                OutboundConfigData.PrimaryPort = OutboundConfigData.SecondaryPort = Global.EIDC32Port;
                OutboundConfigData.PrimarySSL = OutboundConfigData.SecondarySSL = true;
                OutboundConfigData.SSLCertVerification = true;
                OutboundConfigData.RetryInterval = DefaultValues.RetryInterval;
                OutboundConfigData.MaxRandomRetryInterval = DefaultValues.MaxRandomRetryInterval;
            }
        }

        public async Task ValidateBulkInputAsync()
        {
            const string currentMethod = nameof(ValidateBulkInputAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            string title = DisplayStrings.SendToDevices;

            // This check sits outside the try block, so a null configuration throws to the caller
            // instead of being logged.
            ArgumentNullException.ThrowIfNull(OutboundConfigData);
            try
            {
                Regex clientIPOrHostRegex = new(@"^([a-zA-Z0-9-]{1,63}\.)+[a-zA-Z]{2,63}$|^(\d{1,3}\.){3}\d{1,3}$");
                string message = string.Empty;

                // Remove any spaces that the user may have entered - so that it does not show in the display nor sent to device.
                OutboundConfigData.PrimaryHostAddress = OutboundConfigData.PrimaryHostAddress.Trim();
                OutboundConfigData.SecondaryHostAddress = OutboundConfigData.SecondaryHostAddress.Trim();

                // Both flags cover every device in the repository. With no devices both are false,
                // so blank addresses pass and the bulk send still goes ahead.
                var hasPlus = DeviceRepo.Devices.Any(d => d.IsPlus);
                var hasNotPlus = DeviceRepo.Devices.Any(d => !d.IsPlus);
                string valueToCheck = DisplayStrings.PrimaryAddress;
                // A blank address is rejected only when at least one non-plus device is present.
                // If plus devices are present too, the ValueCannotBeBlankWith32s text replaces
                // ValueCannotBeBlank. For example, one plus and one non-plus device with a blank
                // primary gives the With32s message, while all-plus devices allow the blank.
                if (string.IsNullOrEmpty(OutboundConfigData.PrimaryHostAddress))
                {
                    if (hasNotPlus)
                    {
                        message = string.Format(hasPlus
                            ? DisplayStrings.ValueCannotBeBlankWith32s
                            : DisplayStrings.ValueCannotBeBlank, valueToCheck);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }
                }
                else if (!clientIPOrHostRegex.IsMatch(OutboundConfigData.PrimaryHostAddress))
                {
                    message = string.Format(DisplayStrings.IPOrHostInvalid, valueToCheck);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }

                // The secondary address goes through the same rules. Unlike the single-device
                // path, a blank secondary is not replaced by the primary here.
                valueToCheck = DisplayStrings.SecondaryAddress;
                if (string.IsNullOrEmpty(OutboundConfigData.SecondaryHostAddress))
                {
                    if (hasNotPlus)
                    {
                        message = string.Format(hasPlus
                            ? DisplayStrings.ValueCannotBeBlankWith32s
                            : DisplayStrings.ValueCannotBeBlank, valueToCheck);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }
                }
                else if (!clientIPOrHostRegex.IsMatch(OutboundConfigData.SecondaryHostAddress))
                {
                    message = string.Format(DisplayStrings.IPOrHostInvalid, valueToCheck);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }

                // Ports and retry intervals are not checked on this path; only the two addresses
                // are validated before BulkSendAsync runs.
                await BulkSendAsync();
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
            }
        }

        public async Task ValidateInputAsync()
        {
            string title = DisplayStrings.SendToDevice;
            const string currentMethod = nameof(ValidateInputAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

            ArgumentNullException.ThrowIfNull(OutboundConfigData);
            try
            {
                // Without a selected device the method returns before trimming, so the
                // configuration stays exactly as entered.
                if (!HasSelectedDevice)
                    return;

                // remove any spaces that the user may have entered - so that it does not show in the display nor sent to device.
                OutboundConfigData.PrimaryHostAddress = OutboundConfigData.PrimaryHostAddress.Trim();
                OutboundConfigData.SecondaryHostAddress = OutboundConfigData.SecondaryHostAddress.Trim();

                string message = string.Empty;

                Regex clientIPOrHostRegex = new(@"^([a-zA-Z0-9-]{1,63}\.)+[a-zA-Z]{2,63}$|^(\d{1,3}\.){3}\d{1,3}$");
                // For plus devices either address may be blank, and only a non-blank one must
                // match the pattern. Non-plus devices need a primary address that is present and
                // valid.
                if (this.SelectedDevice.IsPlus)
                {
                    if (!string.IsNullOrEmpty(OutboundConfigData.PrimaryHostAddress) && !clientIPOrHostRegex.IsMatch(OutboundConfigData.PrimaryHostAddress))
                    {
                        message = string.Format(DisplayStrings.IPOrHostInvalid, DisplayStrings.PrimaryAddress);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }

                    if (!string.IsNullOrEmpty(OutboundConfigData.SecondaryHostAddress) && !clientIPOrHostRegex.IsMatch(OutboundConfigData.SecondaryHostAddress))
                    {
                        message = string.Format(DisplayStrings.IPOrHostInvalid, DisplayStrings.SecondaryAddress);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }
                }
                else
                {
                    // Non +, so we need to provide primary, and secondary if needed
                    if (string.IsNullOrEmpty(OutboundConfigData.PrimaryHostAddress))
                    {
                        message = string.Format(
                            DisplayStrings.ValueCannotBeBlank,
                            DisplayStrings.PrimaryAddress);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }

                    if (!clientIPOrHostRegex.IsMatch(OutboundConfigData.PrimaryHostAddress))
                    {
                        message = string.Format(
                            DisplayStrings.IPOrHostInvalid,
                            DisplayStrings.PrimaryAddress);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }

                    if (string.IsNullOrEmpty(OutboundConfigData.SecondaryHostAddress))
                    {
                        OutboundConfigData.SecondaryHostAddress = OutboundConfigData.PrimaryHostAddress;
                    }
                    else
                    {
                        if (!clientIPOrHostRegex.IsMatch(OutboundConfigData.SecondaryHostAddress))
                        {
                            message = string.Format(DisplayStrings.IPOrHostInvalid, DisplayStrings.SecondaryAddress);
                            LogAndDisplay(currentMethod, message, title);
                            return;
                        }
                    }

                    // Ports of zero or below become Global.EIDC32Port; any positive port is kept
                    // as entered. This applies only to non-plus devices.
                    if (OutboundConfigData.PrimaryPort <= 0)
                    {
                        OutboundConfigData.PrimaryPort = Global.EIDC32Port;
                    }

                    if (OutboundConfigData.SecondaryPort <= 0)
                    {
                        OutboundConfigData.SecondaryPort = Global.EIDC32Port;
                    }
                }

                // Negative intervals are replaced by defaults before the comparison below, while
                // zero is kept. These steps run for plus and non-plus devices alike.
                if (OutboundConfigData.RetryInterval < 0)
                {
                    OutboundConfigData.RetryInterval = DefaultValues.RetryInterval;
                }

                if (this.OutboundConfigData.MaxRandomRetryInterval < 0)
                {
                    this.OutboundConfigData.MaxRandomRetryInterval = DefaultValues.MaxRandomRetryInterval;
                }

                // The maximum random retry interval must be at least the retry interval. Retry 30
                // with maximum 10 stops here with a message naming 30, while equal values pass.
                if (this.OutboundConfigData.MaxRandomRetryInterval < OutboundConfigData.RetryInterval)
                {
                    message = string.Format(
                        DisplayStrings.ValueGreaterThan,
                        DisplayStrings.MaxRetryInterval,
                        OutboundConfigData.RetryInterval);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }

                // The success text is shown and HostedConfig is set on the device only when
                // SendAsync returns true. On false nothing further happens here.
                var success = await this.SendAsync();
                if (success)
                {
                    StatusText = DisplayStrings.HostedConfigSuccess;
                    this.SelectedDevice.HostedConfig = this.OutboundConfigData;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from trimming, validation or sending are logged and not rethrown,
                // because the method runs from a command lambda.
                LogException(logger, currentMethod, ex);
            }
        }

        #region Explicit Interface Implementation - for Command binding in XAML

        bool Interfaces.IHostedConfigViewModelCommands.BulkMode { get => base.BulkMode; set => base.BulkMode = value; }
        Task<HostedConfig> Interfaces.IHostedConfigViewModelCommands.GetAsync() => base.GetAsync();
        Task<bool> Interfaces.IHostedConfigViewModelCommands.SendAsync() => base.SendAsync();
        Task Interfaces.IHostedConfigViewModelCommands.BulkSendAsync() => base.BulkSendAsync();

        Device Interfaces.IDeviceBaseViewModelCommands.SelectedDevice { get => base.SelectedDevice; set => base.SelectedDevice = value; }
        bool Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice { get => base.HasSelectedDevice; set => base.HasSelectedDevice = value; }
        Task Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync() => base.GetDeviceAsync();

        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);

        #endregion
    }
}
