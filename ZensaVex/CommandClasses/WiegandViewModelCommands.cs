/*
 * Gives the Wiegand view model bindable Send and Back commands and overrides status reporting so
 * that each non-empty message is also written to the debug log. Commands exist only after
 * Init(true), and Send calls the base SendToDeviceAsync.
 */
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZensaVex.CommandClasses
{
    /// <summary>
    /// General implementation of the IWiegandViewModelCommands interface.
    /// This class provides methods for sending data to a device and retrieving data from a device.
    /// </summary>
    public sealed class WiegandViewModelCommands : WiegandViewModel, IWiegandViewModelCommands
    {
        /// <inheritdoc />
        public WiegandViewModelCommands(ILogger<WiegandViewModelCommands> logger, IDeviceRepository repo)
            : base(logger, repo) { }

        #region ICommands

        public ICommand BackCommand { get; set; }

        public ICommand SendCommand { get; set; }

        #endregion

        /// <inheritdoc />
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (!setObjects) return;

            // The ??= assignments make Init repeatable without swapping out command instances that
            // are already bound; both commands can always execute.
            SendCommand ??= new Command(
                execute: async () => await SendToDeviceAsync(),
                canExecute: () => true
            );
            BackCommand ??= new Command(
                execute: async () => await GoBack(),
                canExecute: () => true
            );
        }

        /// <inheritdoc />
        protected override async Task UpdateStatusAsync(string? message)
        {
            // Logging is skipped for null or empty text, yet the assignment below still runs, so
            // such a message clears StatusText.
            if (!string.IsNullOrEmpty(message)) LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(UpdateStatusAsync), message);
            StatusText = message;
            // Yielding lets the bound status display refresh before control returns to the caller.
            await Task.Yield();
        }
    }
}
