/*
 * Network discovery contract built on the base contract, not the device one, so it declares its
 * own back command alongside discovery, save, edit, node-view and remembered-device commands.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDiscoverViewModelCommands : IBaseViewModelCommands
{
    ICommand DiscoverCommand { get; set; }
    ICommand TapNetworkCommand { get; set; }
    ICommand ClearRememberedDevicesCommand { get; set; }
    ICommand ViewNodesCommand { get; set; }
    ICommand SaveCommand { get; set; }
    ICommand BackCommand { get; set; }
    ICommand EditCommand { get; set; }

    Task GetAsync();
    Task GetNetworkAsync(string id);
    Task TapNetworkAsync(string addressFragment);
}
