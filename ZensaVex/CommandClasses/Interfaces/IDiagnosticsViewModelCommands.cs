/*
 * Diagnostics contract: commands for device logs, diagnostics, data dump and default
 * configuration, matching async operations, and nullable REST and TCP call objects.
 */
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDiagnosticsViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand DeviceLogsCommand { get; set; }
    ICommand DiagnosticsCommand { get; set; }
    ICommand ConnectDataDumpCommand { get; set; }
    ICommand LoadDefaultConfigurationCommand { get; set; }
    RESTCall? RESTCall { get; set; }
    TCPCall? TCPCall { get; set; }

    /// <summary>
    /// Both this method and ToggleExpandAsync take a command type string, so implementations choose
    /// their behaviour from that value.
    /// </summary>
    Task ExecuteCommandAsync(string commandType);
    Task GetDiagnosticsAsync();
    Task GetDeviceLogMessagesAsync();
    Task ToggleExpandAsync(string commandType);
    Task GetConnectDataDumpAsync();
    Task LoadDefaultConfigurationAsync();
}
