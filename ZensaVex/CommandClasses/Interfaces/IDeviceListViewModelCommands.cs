/*
 * Device-list contract: bulk config, cancel and detail commands, discovery with an in-progress
 * flag, list loading, status text and a TCP label flag.
 */
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDeviceListViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand BulkConfigCommand { get; set; }
    ICommand CancelCommand { get; set; }
    ICommand ViewDetailsCommand { get; set; }
    bool ShowTCPCommunicationLabel { get; set; }
    string? StatusText { get; set; }
    bool DiscoverInProgress { get; set; }

    Task CancelAsync();
    void LoadDeviceList();
    Task DiscoverAsync();
    /// <summary>
    /// Takes the device identifier as a string rather than a Device, so callers must pass the
    /// identifier.
    /// </summary>
    Task ViewDetailsAsync(string deviceIdentifier);
    Task ClearStatusAsync();
}
