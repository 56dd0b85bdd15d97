/*
 * Reader contract: a send command, sending to the device with a bool result, and a fetch.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IReaderViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand SendCommand { get; set; }

    Task<bool> SendToDeviceAsync();
    Task GetAsync();
}
