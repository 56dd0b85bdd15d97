/*
 * Events contract on the device base: fetching and resetting events, two commands for turning
 * polling on and off, and an ActivePolling flag.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IEventsViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand ResetEventsCommand { get; set; }
    ICommand ActivatePollingCommand { get; set; }
    ICommand DeactivatePollingCommand { get; set; }

    bool ActivePolling { get; set; }

    Task GetEventListAsync();
    Task ResetEventsAsync();
}
