/*
 * Hosted-configuration contract: commands for default, load, save, send and bulk send, a BulkMode
 * flag, and separate validation for single and bulk input.
 */
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IHostedConfigViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    ICommand DefaultConfigCommand { get; set; }
    ICommand LoadConfigCommand { get; set; }
    ICommand SendToDeviceCommand { get; set; }
    ICommand SaveConfigCommand { get; set; }
    ICommand BulkSendCommand { get; set; }
    bool BulkMode { get; set; }

    /// <summary>
    /// Returns the HostedConfig entity, while SendAsync reports success as a bool.
    /// </summary>
    Task<HostedConfig> GetAsync();
    Task<bool> SendAsync();
    Task DefaultConfigAsync();
    Task ValidateInputAsync();
    Task ValidateBulkInputAsync();
    Task BulkSendAsync();
}
