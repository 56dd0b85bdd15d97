/*
 * Single-device contract: an action command, nullable status text that can be cleared, and a fetch
 * keyed by device identifier string.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDeviceViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand ActionCommand { get; set; }
    string? StatusText { get; set; }

    Task ClearStatusAsync();
    Task GetAsync(string deviceIdentifier);
}
