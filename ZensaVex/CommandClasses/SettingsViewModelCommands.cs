/*
 * Adds Save and Reset commands to the settings view model and wraps user feedback and navigation
 * around the base save and reset logic. SaveAsync refuses empty settings before calling the base
 * save, shows a success or error alert, and on success navigates to the discover view.
 * ResetToDefaults resets through the base class and then navigates back.
 */
using Connect.Library;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using System.Windows.Input;

namespace ZensaVex.CommandClasses
{
    /// <summary>
    /// General implementation of the ISettingsViewModelCommands interface.
    /// This class provides methods for managing and displaying settings in the application.
    /// </summary>
    public sealed class SettingsViewModelCommands : SettingsViewModel, ISettingsViewModelCommands
    {
        /// <inheritdoc />
        public SettingsViewModelCommands(ILogger<SettingsViewModelCommands> logger, ISettingsRepository settingsRepo)
            : base(logger, settingsRepo) { }

        #region ICommands

        public ICommand SaveCommand { get; set; }

        public ICommand ResetCommand { get; set; }

        #endregion

        /// <inheritdoc />
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (!setObjects) return;

            // Both commands are built only once because ??= skips them when Init runs again; the
            // bool returned by SaveAsync is discarded when run from the command.
            SaveCommand ??= new Command(
                execute: async () => await SaveAsync(),
                canExecute: () => true
            );
            ResetCommand ??= new Command(
                execute: async () => await ResetToDefaults(),
                canExecute: () => true
            );
        }

        /// <inheritdoc />
        public override async Task<bool> SaveAsync()
        {
            const string currentMethod = nameof(SaveAsync);
            
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);


            // Empty settings are rejected here, so the base save never runs with them, and the
            // caller gets false just as for a failed save.
            if (Settings.IsEmpty)
            {
                LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Settings is empty");
                await DisplayAlert(DisplayStrings.Settings, DisplayStrings.SaveSettingsError, DisplayStrings.OK);
                return false;
            }

            bool success = await base.SaveAsync();

            if (!success)
            {
                await DisplayAlert(DisplayStrings.Settings, DisplayStrings.SaveSettingsError, DisplayStrings.OK);
            }
            else
            {
                await DisplayAlert(DisplayStrings.Settings, DisplayStrings.SaveSettingsSuccess, DisplayStrings.OK);
                // The leading // makes this an absolute Shell route rather than a push onto the
                // current stack; it runs only on success, after the alert call completes.
                await Shell.Current.GoToAsync($"//DiscoverView");
            }

            return success;
        }

        /// <inheritdoc />
        public override async Task ResetToDefaults()
        {
            await base.ResetToDefaults();

            // Navigating back waits until the base reset has finished.
            await GoBack();
        }
    }
}
