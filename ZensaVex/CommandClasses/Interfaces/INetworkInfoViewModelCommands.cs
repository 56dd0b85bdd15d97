/*
 * Network-info contract: a send command, a fetch with a refresh flag, sending with a bool result,
 * and input validation.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface INetworkInfoViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand SendToDeviceCommand { get; set; }

    Task GetAsync(bool refresh);
    Task<bool> SendAsync();
    Task ValidateInputAsync();
}
