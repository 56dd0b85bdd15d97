/*
 * Inputs contract: a toggle command, an async fetch of inputs and outputs, an initial fetch
 * returning void, and a toggle taking a string parameter.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IInputsViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand TogglePointCommand { get; set; }

    Task GetInputsOutputsAsync();
    void GetInitialInputsOutputsAsync();
    Task ToggleInputOutputAsync(string param);
}
