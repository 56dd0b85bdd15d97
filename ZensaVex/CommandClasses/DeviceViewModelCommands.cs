/*
 * Turns action keys from the device detail page into navigation, device requests or lookups for
 * the selected device. ActionCommand passes its string parameter to PerformActionAsync, which
 * either routes to a child page through Shell or runs a repository call while posting status text
 * through UpdateStatusAsync. Failed requests raise an alert and put the selected device into an
 * error state, while ping reports its result only as status. ClearStatusAsync resets both the view
 * model status and the repository status before each navigation.
 */
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Connect.Library;
using Microsoft.Extensions.Logging;
using System.Windows.Input;
using ZensaVex.Views;

namespace ZensaVex.CommandClasses
{
    public sealed class DeviceViewModelCommands : DeviceViewModel, IDeviceViewModelCommands
    {
        public DeviceViewModelCommands(ILogger<DeviceViewModelCommands> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
        {
        }

        #region PROPERTIES
        public ICommand ActionCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        #endregion

        #region INITIALIZATION AND CLEANUP
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                //this section is used for XAML command bindings
                if (ActionCommand == null)
                {
                    // The parameter is the action key sent by the bound control; the command can
                    // execute only while HasCommand is true, and it is built once, on the first
                    // Init with setObjects true.
                    ActionCommand = new Command<string>(async (string action) => await PerformActionAsync(action), (action) => HasCommand == true);
                }
            }
        }
        #endregion
        #region COMMANDS
        private async Task PerformActionAsync(string action)
        {
            // The id is read up front and is used only by the "discover" branch.
            string id = SelectedDevice.Id;

            // Only the chosen arm's method is called, so its work starts here and is awaited
            // below; for example "reboot" calls PerformSimpleCommand("reboot"), while an
            // unrecognised key yields a completed task and does nothing.
            Task task = action switch
            {
                "certificate" => NavigateToChildPage(nameof(CertificateView)),
                "deviceStatus" => NavigateToChildPage(nameof(DeviceStatusView)),
                "diagnostics" => NavigateToChildPage(nameof(DiagnosticsView)),
                "hostedConfig" => NavigateToChildPage(nameof(HostedConfigView)),
                "editNetwork" => NavigateToChildPage(nameof(NetworkInfoView)),
                "firmware" => NavigateToChildPage(nameof(FirmwareView)),
                "inputs" => NavigateToChildPage(nameof(InputsView)),
                "inspection" => NavigateToChildPage(nameof(InspectionView)),
                "reader" => NavigateToChildPage(nameof(ReaderView)),
                "viewEvents" => NavigateToChildPage(nameof(EventsView)),
                "wiegandFormats" => NavigateToChildPage(nameof(WiegandFormatsView)),
                "lock" => PerformSimpleCommand(action),
                "momentaryUnlock" => PerformSimpleCommand(action),
                "revert" => PerformSimpleCommand(action),
                "unlock" => PerformSimpleCommand(action),
                "ping" => PerformSimpleCommand(action),
                "reboot" => PerformSimpleCommand(action),
                "resetEvents" => PerformSimpleCommand(action),
                "resetDatabase" => PerformSimpleCommand(action),
                "syncTime" => PerformSimpleCommand(action),
                "buzzer" => PerformSimpleCommand(action),
                "discover" => ReDiscoverAsync(id),
                "macAddress" => FindMACAddressAsync(),
                _ => Task.CompletedTask // or a default action
            };

            await task;
        }

        private async Task NavigateToChildPage(string route)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(NavigateToChildPage), route);
            await ClearStatusAsync();

            //navigate to the route passed into the method
            await Shell.Current.GoToAsync(route);
        }

        private async Task PerformSimpleCommand(string command)
        {
            const string currentMethod = nameof(PerformActionAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, command);
            // Maps the key to a user-facing label for the status text; any key not listed is shown
            // as it is.
            string action = command switch
            {
                "lock" => DisplayStrings.Lock,
                "momentaryUnlock" => DisplayStrings.MomentaryUnlock,
                "revert" => DisplayStrings.RevertToSched,
                "unlock" => DisplayStrings.Unlock,
                "ping" => "Ping",
                "reboot" => DisplayStrings.Reboot,
                "resetEvents" => DisplayStrings.ResetEvents,
                "resetDatabase" => DisplayStrings.ResetDatabase,
                "syncTime" => DisplayStrings.SyncTime,
                "buzzer" => DisplayStrings.ToggleBuzzer,
                _ => command
            };
            // The device is formatted into the message through its string form, and the same
            // message is reused as the alert body if the request fails.
            string statusMessage = string.Format(DisplayStrings.Request, action, SelectedDevice);
            await UpdateStatusAsync(statusMessage);
            // Only ping is given the selected device; a key not listed here yields false without
            // sending any request.
            Task<bool> task = command switch
            {
                "buzzer" => DeviceRepo.ToggleBuzzerAsync(),
                "lock" => DeviceRepo.LockAsync(),
                "momentaryUnlock" => DeviceRepo.MomentaryUnlockAsync(),
                "ping" => DeviceRepo.PingAsync(SelectedDevice),
                "reboot" => DeviceRepo.RebootAsync(),
                "resetDatabase" => DeviceRepo.ResetDatabaseAsync(),
                "resetEvents" => DeviceRepo.ResetEventsAsync(),
                "revert" => DeviceRepo.RevertToScheduleAsync(),
                "syncTime" => DeviceRepo.SetTimeAsync(),
                "unlock" => DeviceRepo.UnlockAsync(),
                _ => Task.FromResult(false) //Default case
            };
            bool success = await task;

            // A ping result is reported only as positive or negative status text and returns
            // before the failure path, so a failed ping never shows an alert or sets an error
            // state.
            if (string.Equals(command, "ping", StringComparison.OrdinalIgnoreCase))
            {
                string pingLabel = success ? DisplayStrings.PingRequest_Positive : DisplayStrings.PingRequest_Negative;
                await UpdateStatusAsync(pingLabel);
                return;
            }
            if (!success)
            {
                // Any other false result shows an alert and then puts the selected device into the
                // not-responding error state.
                await DisplayAlert(DisplayStrings.DeviceDidNotRespond, statusMessage, DisplayStrings.OK);
                SelectedDevice.SetErrorState(DisplayStrings.NotRespondingREST);
            }
        }
        private async Task FindMACAddressAsync()
        {
            // Without a selected device nothing happens, not even a status update.
            if (!HasSelectedDevice) return;
            const string currentMethod = $"{nameof(FindMACAddressAsync)}";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            string statusMessage = string.Format(DisplayStrings.Request, DisplayStrings.FindMAC, SelectedDevice);
            await UpdateStatusAsync(statusMessage);
            string mac = await DeviceRepo.FindMACAddressAsync();
            // When the lookup returns an unknown value, the status and an alert both say so and
            // the device's MAC address is left unchanged; otherwise the found address is shown and
            // stored on the selected device.
            if (Global.IsUnknown(mac))
            {
                await UpdateStatusAsync(DisplayStrings.MACUnknown);
                await DisplayAlert(DisplayStrings.FindMAC, DisplayStrings.MACUnknown, DisplayStrings.OK);
                return;
            }
            await UpdateStatusAsync(string.Format(DisplayStrings.FoundMAC, mac));
            SelectedDevice.MACAddress = mac;
        }
        private async Task ReDiscoverAsync(string id)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(ReDiscoverAsync), id);
            string statusMessage = string.Format(DisplayStrings.Request, DisplayStrings.Rediscovery, SelectedDevice);
            await UpdateStatusAsync(statusMessage);
            bool success = await DeviceRepo.RediscoverAsync(id);

            // On success the SelectedDevice change notification makes bindings re-read the device;
            // on failure only the bad-query status is shown.
            if (success)
            {
                await UpdateStatusAsync(DisplayStrings.RediscoverySuccessful);
                RaisePropertyChanged(nameof(SelectedDevice));
                return;
            }
            await UpdateStatusAsync(DisplayStrings.BadQuery);
            return;
        }
        public async Task ViewDetailsAsync(string deviceIdentifier)
        {
            #region LOGGING
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(ViewDetailsAsync), deviceIdentifier);
            #endregion
            await UpdateStatusAsync("");
            //will make the tabs visible in case they were cleared from calling a route without them active
            Global.TabVisible?.Invoke("Current", true);
            //namespace: Microsoft.Maui.Controls
            ShellNavigationQueryParameters navigationParameter = new() { { "deviceIdentifier", deviceIdentifier } };
            await ClearStatusAsync();
            // The leading "//" makes this an absolute Shell route to the detail page, which
            // receives the identifier under the deviceIdentifier key.
            await Shell.Current.GoToAsync($"//{nameof(DeviceDetailView)}", navigationParameter);
        }
        public async Task ClearStatusAsync()
        {
            // Clears the status shown by this view model first, then the repository's own status,
            // so both sides start empty before the next page.
            await UpdateStatusAsync(string.Empty);
            DeviceRepo.ClearStatus();
        }
        #endregion
    }
}
