/*
 * Adds XAML-bindable commands to the shared diagnostics view model and handles the REST and TCP
 * call panels. The commands are built once, on the first Init with setObjects true, and can
 * execute only while HasCommand is true. ExecuteCommandAsync and ToggleExpandAsync choose the REST
 * or TCP path from an exact, case-sensitive key and throw ArgumentException for anything else.
 */
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Connect.Models.Entities;
using Microsoft.Extensions.Logging;
using System.Windows.Input;

namespace ZensaVex.CommandClasses
{
    public sealed class DiagnosticsViewModelCommands : DiagnosticsModelView, IDiagnosticsViewModelCommands
    {
        public DiagnosticsViewModelCommands(ILogger<DiagnosticsViewModelCommands> logger, IDeviceRepository repo) : base(logger, repo)
        {
        }
        #region PROPERTIES
        public ICommand BackCommand { get; set; }
        public ICommand DeviceLogsCommand { get; set; }
        public ICommand DiagnosticsCommand { get; set; }
        public ICommand ConnectDataDumpCommand { get; set; }
        public ICommand LoadDefaultConfigurationCommand { get; set; }
        #endregion
        #region INIT
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                //this section is used for XAML command bindings
                if (BackCommand == null) BackCommand = new Command(async () => await GoBack(), () => HasCommand == true);
                if (DeviceLogsCommand == null) DeviceLogsCommand = new Command(async () => await GetDeviceLogMessagesAsync(), () => HasCommand == true);
                if (DiagnosticsCommand == null) DiagnosticsCommand = new Command(async () => await GetDiagnosticsAsync(), () => HasCommand == true);
                if (ConnectDataDumpCommand == null) ConnectDataDumpCommand = new Command(async () => await GetConnectDataDumpAsync(), () => HasCommand == true);
                if (LoadDefaultConfigurationCommand == null) LoadDefaultConfigurationCommand = new Command(async () => await LoadDefaultConfigurationAsync(), () => HasCommand == true);
            }
        }
        #endregion
        public async Task GetDeviceLogMessagesAsync()
        {
            await Task.Yield();
        }
        public async Task GetDiagnosticsAsync()
        {
            await Task.Yield();
        }
        public async Task GetConnectDataDumpAsync()
        {
            await Task.Yield();
        }
        public async Task LoadDefaultConfigurationAsync()
        {
            // Loading the factory default configuration is left entirely to the repository; no
            // status or alert is posted here.
            await DeviceRepo.LoadFactoryDefaultConfigAsync();
        }

        public async Task ExecuteCommandAsync(string commandType)
        {
            // "rest" in lower case does not match and is rejected like any other unknown key.
            if (commandType == "REST")
            {
                await ExecuteRESTCommandAsync();
            }
            else if (commandType == "TCP")
            {
                await ExecuteTCPCommandAsync();
            }
            else
            {
                throw new ArgumentException("Invalid command type: " + commandType, nameof(commandType));
            }
        }
        public async Task ToggleExpandAsync(string commandType)
        {
            var commandCall = commandType switch
            {
                "REST" => RESTCall as BaseCall,
                "TCP" => TCPCall as BaseCall,
                _ => throw new ArgumentException("Invalid command type: " + commandType, nameof(commandType))
            };
            // A call with no expandable content is left untouched, including its toggle image.
            if (commandCall.ExpandableContent == null)
                return;
            // The toggle image is switched before the animation starts, in either direction.
            commandCall.ChangeToggleImage();
            if (commandCall.IsExpanded)
            {
                // The content must be a VerticalStackLayout or the cast throws. Collapsing fades
                // opacity to 0 over 250 ms and clears IsExpanded only after the fade finishes.
                await ((VerticalStackLayout)commandCall.ExpandableContent).FadeToAsync(0, 250, Easing.CubicIn);
                commandCall.IsExpanded = false;
            }
            else
            {
                // Expanding sets IsExpanded before fading in to full opacity, so during either
                // animation IsExpanded reads true.
                commandCall.IsExpanded = true;
                await ((VerticalStackLayout)commandCall.ExpandableContent).FadeToAsync(1, 250, Easing.CubicOut);
            }
        }
    }
}
