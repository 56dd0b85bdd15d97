/*
 * Adds debug operations to the device contract: a list fetch, two commands for turning polling on
 * and off, and an ActivePolling flag.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDebugViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand ActivatePollingCommand { get; set; }
    ICommand DeactivatePollingCommand { get; set; }

    bool ActivePolling { get; set; }

    Task GetListAsync();
}
