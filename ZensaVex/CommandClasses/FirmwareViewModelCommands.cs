/*
 * Adds the commands a firmware page binds to on top of FirmwareViewModel. Init creates Browse,
 * Send and Back commands, and explicit interface members forward to base members. Browsing lets
 * the user pick a zip archive and hands its path to the base loader. It shows any status text the
 * loader returns, then copies the loaded file's IsWeb, IsDatabase and IsBinary flags into the view
 * model, or clears all three. Sending goes straight to the base SendToDeviceAsync, and the
 * overridden device and status updates refresh the selected device in place and write StatusText.
 */
using System.Windows.Input;
using Connect.Library;
using Connect.Models.Entities;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses
{
    public sealed class FirmwareViewModelCommands :
        FirmwareViewModel,
        Interfaces.IFirmwareViewModelCommands,
        Interfaces.IDeviceBaseViewModelCommands,
        Interfaces.IBaseViewModelCommands
    {
        private readonly ILogger<FirmwareViewModelCommands> logger;

        public FirmwareViewModelCommands(ILogger<FirmwareViewModelCommands> logger, Connect.Repositories.Interfaces.IDeviceRepository deviceRepo,
            Connect.Repositories.Interfaces.IFirmwareRepository firmwareRepo) : base(logger, deviceRepo, firmwareRepo)
        {
            this.logger = logger;
        }

        public ICommand? BackCommand { get; set; }
        public ICommand? BrowseCommand { get; set; }
        public ICommand? SendCommand { get; set; }
        /// <summary>
        /// The command properties stay null until Init runs with setObjects true. The ??=
        /// assignments keep any command already set, so a second Init leaves bindings on the same
        /// instances.
        /// </summary>
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                BrowseCommand ??= new Command(async () => await BrowseAsync());
                SendCommand ??= new Command(async () => await base.SendToDeviceAsync());
                BackCommand ??= new Command(async () => await GoBack());
            }
        }

        public async Task BrowseAsync()
        {
            const string currentMethod = "BrowseAsync";
            try
            {
                // Each platform filters by its own kind of identifier, all naming zip archives: a
                // uniform type identifier on iOS, a MIME type on Android, and a file extension on
                // Windows and Mac Catalyst.
                var customFileType = new FilePickerFileType(
                    new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[] { "public.archive" } },
                        { DevicePlatform.Android, new[] { "application/zip" } },
                        { DevicePlatform.WinUI, new[] { "zip" } },
                        { DevicePlatform.MacCatalyst, new[] { "zip" } }
                    });

                var result = await Microsoft.Maui.Storage.FilePicker.PickAsync(new PickOptions
                {
                    PickerTitle = DisplayStrings.FWPickerTitle,
                    FileTypes = customFileType
                });

                // PickAsync returns null when the user cancels the picker. The browse then ends
                // with the loaded firmware and flags unchanged.
                if (result is null)
                    return;

                // A non-empty string from the loader is a message for the user. An empty or null
                // one means there is nothing to report, so no alert appears.
                var status = await base.LoadFromFileAsync(result.FullPath!);
                if (!string.IsNullOrEmpty(status))
                {
                    await DisplayAlert(DisplayStrings.LoadFirmware, status, DisplayStrings.OK);
                }

                // The flags are taken from SelectedFirmwareFile whether or not the loader returned
                // a message, so an empty selected file clears all three.
                if (!this.SelectedFirmwareFile.IsEmpty)
                {
                    SelectedFriendlyName = this.SelectedFirmwareFile.FriendlyName;
                    IsWeb = this.SelectedFirmwareFile.IsWeb;
                    IsDatabase = this.SelectedFirmwareFile.IsDatabase;
                    IsBinary = this.SelectedFirmwareFile.IsBinary;
                }
                else
                {
                    IsBinary = IsDatabase = IsWeb = false;
                }
            }
            catch (Exception ex)
            {
                // Failures in picking or loading are logged and not rethrown, because the method
                // runs from a command lambda that has no caller to handle them.
                LogDebug("MAKE SURE YOU ARE NOT RUNNING DEBUG IN ADMINISTRATOR MODE");
                LogException(logger, currentMethod, ex);
            }
        }

        #region Base Class Method Override

        protected override async Task UpdateDeviceAsync(Device device)
        {
            const string currentMethod = nameof(UpdateDeviceAsync);
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Updating our SelectedDevice with the object passed in");

            if (!this.HasSelectedDevice)
                return;

            // When the caller passes the instance already selected there is nothing to copy, so
            // UpdateFrom runs only for a different object.
            if (!object.ReferenceEquals(this.SelectedDevice, device))
                this.SelectedDevice.UpdateFrom(device);

            // The notification is raised in both cases, because UpdateFrom changes the existing
            // object in place and the property itself is never reassigned.
            base.RaisePropertyChanged(nameof(this.SelectedDevice));

            await UpdateStatusAsync(DisplayStrings.Done);
            await Task.Yield();
        }

        protected override async Task UpdateStatusAsync(string message)
        {
            if (!string.IsNullOrEmpty(message))
                LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(UpdateStatusAsync), message);
            // StatusText is set before the yield, so the status changes synchronously. An empty
            // message clears it without a log entry.
            StatusText = message;
            await Task.Yield();
        }

        #endregion

        #region Explicit Interface Implementation - for Command binding in XAML

        /// <summary>
        /// These members only forward to the base class, so the interfaces can be used without
        /// adding the members to the class's public surface.
        /// </summary>
        int Interfaces.IFirmwareViewModelCommands.LatestVersionIndex { get => base.LatestVersionIndex; set => base.LatestVersionIndex = value; }
        Task<string> Interfaces.IFirmwareViewModelCommands.LoadFromFileAsync(string fullPath) => base.LoadFromFileAsync(fullPath);
        Task<bool> Interfaces.IFirmwareViewModelCommands.SendToDeviceAsync() => base.SendToDeviceAsync();
        Task Interfaces.IFirmwareViewModelCommands.GetAsync() => base.GetAsync();
        void Interfaces.IFirmwareViewModelCommands.ClearSelectedFirmware() => base.ClearSelectedFirmware();

        Device Interfaces.IDeviceBaseViewModelCommands.SelectedDevice { get => base.SelectedDevice; set => base.SelectedDevice = value; }
        bool Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice { get => base.HasSelectedDevice; set => base.HasSelectedDevice = value; }
        Task Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync() => base.GetDeviceAsync();

        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);

        #endregion
    }
}
