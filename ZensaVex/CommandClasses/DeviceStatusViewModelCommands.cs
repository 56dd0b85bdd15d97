/*
 * Adds XAML-bindable refresh and back commands on top of the shared device status view model; Init
 * runs the base setup first, and the commands are built only when setObjects is true.
 */
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using System.Windows.Input;

namespace ZensaVex.CommandClasses
{
    public sealed class DeviceStatusViewModelCommands : DeviceStatusViewModel, IDeviceStatusViewModelCommands
    {
        #region Dependency Injections
        private readonly ILogger<DeviceStatusViewModelCommands> _logger;

        public DeviceStatusViewModelCommands(
            ILogger<DeviceStatusViewModelCommands> logger,
            IDeviceRepository repo) : base(logger, repo)
        {
            _logger = logger;
        }
        #endregion

        #region PROPERTIES
        public ICommand BackCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        #endregion
        #region INIT
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            // Each command is created only while its property is null, so repeated Init calls keep
            // the existing instances, and both can execute only while HasCommand is true.
            if (setObjects)
            {
                //this section is used for XAML command bindings
                if (RefreshCommand == null) RefreshCommand = new Command(async () => await GetDeviceStatusAsync(), () => HasCommand == true);
                if (BackCommand == null) BackCommand = new Command(async () => await GoBack(), () => HasCommand == true);
            }
        }
        #endregion
    }
}
