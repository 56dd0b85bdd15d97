/*
 * Login contract: hiding the password, viewing the log, loading languages, toggling dev mode,
 * validating input and a bypass path.
 */
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface ILoginViewModelCommands : IBaseViewModelCommands
{
    ICommand HidePasswordCommand { get; set; }
    ICommand ViewLogCommand { get; set; }

    bool MachineTranslated { get; }
    bool LoadLanguages { get; set; }

    Task BypassLogin();
    Task<LoginData> GetAsync();
    Task HidePasswordAsync();
    /// <summary>
    /// Reports the outcome as a tuple of a success flag and an error message.
    /// </summary>
    Task<(bool success, string errorMessage)> LoginAsync(bool bypass);
    Task ToggleDevModeAsync();
    Task ValidateInputAsync();
}
