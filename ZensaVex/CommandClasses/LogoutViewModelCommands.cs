using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses;

/// <summary>
/// Platform specific command overrides for <see cref="LogoutViewModel"/>.
/// </summary>
public sealed class LogoutViewModelCommands : LogoutViewModel, Interfaces.ILogoutViewModelCommands
{
    #region Variables
    /// <summary>
    /// Local DeviceRepo
    /// </summary>
    private readonly IDeviceRepository _deviceRepo;
    #endregion


    #region Constructors
    /// <summary>
    /// The base constructor takes only the logger, so the repository is held here for LogoutAsync.
    /// </summary>
    public LogoutViewModelCommands(ILogger<LogoutViewModelCommands> logger, IDeviceRepository repo) : base(logger)
    {
        _deviceRepo = repo;
    } /* End Constructor */
    #endregion


    #region Commands
    /// <inheritdoc cref="LogoutViewModel.LogoutAsync"/>
    public async Task LogoutAsync()
    {
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(LogoutAsync));

        // The device list is cleared before navigation, so the login route never starts with
        // devices from the previous session; the "//" prefix makes it an absolute Shell route,
        // replacing the navigation stack.
        await _deviceRepo.ClearListAsync();

        // Navigate / redirect
        await Shell.Current.GoToAsync("//LoginView");
    } /* End Task - LogoutAsync */
    #endregion


    #region Interface Member Overrides

    //////
    // IBaseViewModelCommands Overrides
    //////

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, bool, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);
    #endregion
} /* End Class - LogoutViewModelCommands */
