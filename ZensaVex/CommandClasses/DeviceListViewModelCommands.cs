using Connect.Library;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using System.Windows.Input;
using ZensaVex.Views;

namespace ZensaVex.CommandClasses
{
    /// <summary>
    /// This is an extension of the base DeviceListViewModel, which is defined in the shared Connect.ViewModels code library.
    /// Application-specific UI commands are added to the base class with this file.  By doing it this way, the base class can
    /// be shared as-is with a different application that would implement different UI commands.
    /// </summary>
    public sealed class DeviceListViewModelCommands : DeviceListViewModel, IDeviceListViewModelCommands
    {
        private readonly ILogger<DeviceListViewModelCommands> _logger;
        public DeviceListViewModelCommands(ILogger<DeviceListViewModelCommands> logger, Connect.Repositories.Interfaces.IDeviceRepository repo) : base(logger, repo) 
        {
            _logger = logger;
        }
        #region PROPERTIES
        public ICommand BackCommand { get; set; }
        public ICommand BulkConfigCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand ViewDetailsCommand { get; set; }
        #endregion
        #region INIT
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                //this section is used for XAML command bindings
                if (BulkConfigCommand == null) BulkConfigCommand = new Command(async () => await Shell.Current.GoToAsync(nameof(BulkOutboundView)), () => HasCommand == true);
                if (CancelCommand == null) CancelCommand = new Command(async () => await CancelAsync(), () => HasCommand == true);
                // The string parameter comes from the binding's CommandParameter and is passed on
                // as the device identifier.
                if (ViewDetailsCommand == null) ViewDetailsCommand = new Command<string>(async (string deviceIdentifier) => await ViewDetailsAsync(deviceIdentifier), (deviceIdentifier) => HasCommand == true);
            }
        }
        #endregion
        #region COMMANDS
        /// <summary>
        /// A relative route pushes the page onto the current navigation stack. Status is cleared
        /// first so the old text is gone when the new page opens.
        /// </summary>
        private async Task NavigateToChildPage(string route)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(NavigateToChildPage), route);
            await ClearStatusAsync();

            //navigate to the route passed into the method
            await Shell.Current.GoToAsync(route);
        }
        /// <summary>
        /// This command navigates to the detail page of the selected device
        /// </summary>
        /// <param name="deviceIdentifier">The ID or the IP address of the device</param>
        /// <returns></returns>
        public async Task ViewDetailsAsync(string deviceIdentifier)
        {
            #region LOGGING
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(ViewDetailsAsync), deviceIdentifier);
            #endregion
            //will make the tabs visible in case they were cleared from calling a route without them active
            Global.TabVisible?.Invoke("Current", true);
            //namespace: Microsoft.Maui.Controls
            ShellNavigationQueryParameters navigationParameter = new() { { "deviceIdentifier", deviceIdentifier } };
            await ClearStatusAsync();
            // The "//" prefix makes this an absolute Shell route, which replaces the stack rather
            // than pushing onto it. The "deviceIdentifier" key must match the name the detail page
            // reads.
            await Shell.Current.GoToAsync($"//{nameof(DeviceDetailView)}", navigationParameter);
        }
        public async Task GetDeviceAsync() => await Task.Yield();
        protected override async Task AddDeviceAsync(Connect.Models.Entities.Device device)
        {
            string currentMethod = nameof(AddDeviceAsync);
            try
            {
                #region COMMENTS
                //adding devices will inform the user to pick on of the discovered devices, so set the host page accordingly
                //need to add the device on the main thread
                //there were also problems with doing the string comparer -- would get everything into one thread
                //but then would get a page update supported on main thread only exception in the UI thread
                #endregion
                IsEmpty = false;
                LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Adding a new entry with IPAddress {device.IPAddress} to DeviceList");
                await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(() =>
                {
                    // Devices whose serial is not an int are appended at the end. Numeric serials
                    // are placed in ascending order.
                    bool isSortable = int.TryParse(device.SerialNumber, out int intSerial);
                    if (isSortable == false)
                    {
                        DeviceList.Add(device);
                    }
                    else
                    {
                        int insertPosition = 0;
                        // The scan moves past every entry whose serial is not above the new one.
                        // Entries whose serial fails to parse get 0 from TryParse, so they are
                        // passed over unless the new serial is negative. Example: for serials 5,
                        // 12, 20, inserting 15 stops at 20 and goes in at position 2.
                        for (int i = 0; i < DeviceList.Count; i++)
                        {
                            bool thisDevice = int.TryParse(DeviceList[i].SerialNumber, out int thisDeviceSerial);
                            if (thisDevice == false) { insertPosition = i + 1; }
                            if (thisDeviceSerial > intSerial) break;
                            insertPosition = i + 1;
                        }
                        DeviceList.Insert(insertPosition, device);
                    }
                    // The TCP communication label is shown only for a non-Plus device whose ARP
                    // table was not queried and whose MAC address is still unknown.
                    if (device.IsPlus == false && device.QueriedARPTable == false && Global.IsUnknown(device.MACAddress)) ShowTCPCommunicationLabel = true;
                });
                // Raised after the main-thread work has finished, so bindings see the list with
                // the device already in it.
                RaisePropertyChanged("DeviceList");
                await Task.Yield();
            }
            catch (Exception e)
            {
                const string message = "Error adding device to DeviceList";
                LogException(_logger, currentMethod, message, true, e);
                // Failures are logged and shown to the user but not rethrown, so one bad device
                // does not stop the others from being added.
                await DisplayAlert(DisplayStrings.Error, $"{string.Format(DisplayStrings.FailedToAddDevice, e)}", DisplayStrings.OK).ConfigureAwait(false);
            }
        }
        protected override async Task ClearDeviceListAsync()
        {
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(ClearDeviceListAsync), "Clearing DeviceList");
            DeviceList.Clear();
            RaisePropertyChanged("DeviceList");
            await Task.Yield();
        }
        protected override async Task UpdateDeviceAsync(Connect.Models.Entities.Device device)
        {
            //not used
            await Task.Yield();
        }
        /// <summary>
        /// Clears both the view model's status text and the repository's status.
        /// </summary>
        public async Task ClearStatusAsync()
        {
            await UpdateStatusAsync(string.Empty);
            DeviceRepo.ClearStatus();
        }
        #endregion
    }
}
