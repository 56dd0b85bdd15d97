/*
 * Device-page base contract: a back command, a nullable selected device with a separate presence
 * flag, a status-text flag and an async device load.
 */
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDeviceBaseViewModelCommands : IBaseViewModelCommands
{
    ICommand BackCommand { get; set; }

    Device? SelectedDevice { get; set; }
    bool HasSelectedDevice { get; set; }

    bool HasStatusText { get; set; }

    Task GetDeviceAsync();
}
