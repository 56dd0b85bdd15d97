/*
 * Binds the events screen's commands: reset the device's events, switch polling on or off through
 * ActivePolling, and go back. Init with setObjects true creates each command once. Status updates
 * are overridden to log non-empty messages at debug level and always store the text.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Connect.Library;
using Connect.Repositories;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Maui.Controls;

namespace ZensaVex.CommandClasses;

public sealed class EventsViewModelCommands : EventsViewModel, IEventsViewModelCommands
{
    public ICommand BackCommand { get; set; }
    public ICommand ResetEventsCommand { get; set; }
    public ICommand ActivatePollingCommand { get; set; }
    public ICommand DeactivatePollingCommand { get; set; }

    private Microsoft.Extensions.Logging.ILogger<EventsViewModelCommands> _logger;

    public EventsViewModelCommands(Microsoft.Extensions.Logging.ILogger<EventsViewModelCommands> logger, Connect.Repositories.Interfaces.IDeviceRepository repo)
        : base(logger, repo)
    {
        _logger = logger;
    }

    public override void Init(bool setObjects)
    {
        base.Init(setObjects);

        if(setObjects)
        {
            if(ResetEventsCommand == null)
            {
                Command command = new(async () => await ResetEventsAsync(), () => true);

                ResetEventsCommand = command;
            }

            if(ActivatePollingCommand == null)
            {
                // The polling commands only set ActivePolling synchronously; what the base class
                // does when the value changes is up to it.
                Command command = new(() => ActivePolling = true, () => true);

                ActivatePollingCommand = command;
            }

            if(DeactivatePollingCommand == null)
            {
                Command command = new(() => ActivePolling = false, () => true);

                DeactivatePollingCommand = command;
            }

            if(BackCommand == null)
            {
                Command command = new(async () => await GoBack(), () => true);

                BackCommand = command;
            }

        }

    }

    /// <summary>
    /// The repository reset runs first, and the local event list is cleared and the alert shown
    /// only if it succeeds. A failure is logged with the selected device and no alert is shown.
    /// </summary>
    public async Task ResetEventsAsync()
    {
        string currentMethod = nameof(ResetEventsAsync);
        try
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

            await DeviceRepo.ResetEventsAsync();

            string msg = string.Format(Connect.Library.DisplayStrings.Request, Connect.Library.DisplayStrings.ResetEvents, SelectedDevice);

            LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, msg);

            SelectedDevice.EventList.ResetEvents();

            await DisplayAlert(Connect.Library.DisplayStrings.ResetEvents, msg, Connect.Library.DisplayStrings.OK);
        }
        catch(Exception ex)
        {
            LogException(_logger, currentMethod, SelectedDevice, ex);
        }

    }

    /// <summary>
    /// An empty or null message is not logged, but it is still assigned, which clears StatusText.
    /// </summary>
    protected override async Task UpdateStatusAsync(string message)
    {
        if (!string.IsNullOrEmpty(message))
        {
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(UpdateStatusAsync), message);
        }

        StatusText = message;

        // The yield lets this override satisfy the async signature without blocking the caller.
        await Task.Yield();
    }
}
