/*
 * Firmware contract: browse and send commands, loading from a full file path with a string result,
 * sending with a bool result, fetching, clearing, and a LatestVersionIndex integer.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IFirmwareViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand BrowseCommand { get; set; }
    ICommand SendCommand { get; set; }

    int LatestVersionIndex { get; set; }

    Task BrowseAsync();
    Task<string> LoadFromFileAsync(string fullPath);
    Task<bool> SendToDeviceAsync();
    Task GetAsync();
    void ClearSelectedFirmware();
}
