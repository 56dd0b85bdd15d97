/*
 * Adds MAUI Command objects and page-side behaviour to the shared login view model. Init creates
 * the bypass, login, password-visibility and log-view commands, each wrapping one async method
 * here. Both login paths end in LoginAsync, which runs the base login and then either navigates
 * away through NavigateAwayAsync or logs and shows the failure message. ValidateInputAsync checks
 * user name, password and, for non-cloud installs, the URL, stopping at the first failure before
 * it logs in. ToggleDevModeAsync asks for a password only when turning dev mode on, then stores
 * the flag and the matching log level through the settings repository; the explicit interface
 * members forward to the base class.
 */
using System.Windows.Input;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses;

/// <summary>
/// Platform specific command overrides for <see cref="LoginViewModel"/>.
/// </summary>
public sealed class LoginViewModelCommands : LoginViewModel, Interfaces.ILoginViewModelCommands
{
    #region Variables

    /// <summary>
    /// Local Logger
    /// </summary>
    private readonly ILogger<LoginViewModelCommands> _logger;

    /// <summary>
    /// Local SettingsRepository
    /// </summary>
    private readonly ISettingsRepository _settingsRepo;

    #endregion

    /// <summary>
    /// The base class receives only the logger and the login data repository; the settings
    /// repository is kept here because only ToggleDevModeAsync needs it.
    /// </summary>
    public LoginViewModelCommands(ILogger<LoginViewModelCommands> logger, ILoginDataRepository loginDataRepo, ISettingsRepository settingsRepo)
        : base(logger, loginDataRepo)
    {
        _logger = logger;
        // Used by ToggleDevModeAsync to load the settings, change the log level and save the
        // settings.
        _settingsRepo = settingsRepo;
    }


    #region Commands
    /// <inheritdoc cref="LoginViewModel.HidePasswordCommand"/>
    public ICommand HidePasswordCommand { get; set; }

    /// <inheritdoc cref="LoginViewModel.LoginCommand"/>
    public ICommand LoginCommand { get; set; }

    /// <inheritdoc cref="LoginViewModel.ViewLogCommand"/>
    public ICommand ViewLogCommand { get; set; }

    /// <inheritdoc cref="LoginViewModel.BypassLoginCommand"/>
    public ICommand BypassLoginCommand { get; set; }

    /// <inheritdoc cref="LoginViewModel.Init(bool)"/>
    public override void Init(bool setObjects)
    {
        // The base initialisation runs first, so base state is ready before any command is built;
        // with setObjects false only the base step runs.
        base.Init(setObjects);
        if (setObjects)
        {
            // Each command is created only while its property is null, so calling Init(true) again
            // keeps the existing command instances.
            if (BypassLoginCommand is null)
            {
                // The can-execute delegate always returns true, so none of these commands ever
                // reports itself as disabled.
                BypassLoginCommand = new Command(async () => await BypassLogin(), () => true);
            } /* End if (BypassLoginCommand is null) */

            if (LoginCommand is null)
            {
                // The login button runs validation first; LoginAsync is reached only after every
                // input check passes.
                LoginCommand = new Command(async () => await ValidateInputAsync(), () => true);
            } /* End if (LoginCommand is null) */

            if (HidePasswordCommand is null)
            {
                HidePasswordCommand = new Command(async () => await HidePasswordAsync(), () => true);
            } /* End if (HidePasswordCommand is null) */

            if (ViewLogCommand is null)
            {
                // Opens the log page from the login screen; see ViewLog for the route used.
                ViewLogCommand = new Command(async () => await ViewLog(), () => true);
            } /* End if (ViewLogCommand is null) */

        } /* End if (setObjects) */
    } /* End Init */


    /// <inheritdoc cref="LoginViewModel.BypassLogin"/>
    public async Task BypassLogin() => await LoginAsync(true);

    /// <inheritdoc cref="LoginViewModel.HidePasswordAsync"/>
    public async Task HidePasswordAsync()
    {
        // Task.Yield hands control back to the command's caller before the flag is changed; the
        // toggle itself is synchronous.
        await Task.Yield();

        // could throw NullReferenceException
        if (UserLoginData is null)
        {
            return;
        } /* End if (UserLoginData is null) */

        // Each call inverts the flag, so two calls in a row leave it as it started.
        UserLoginData.IsPasswordObscured = !UserLoginData.IsPasswordObscured;
    } /* End Task - HidePasswordAsync */

    /// <inheritdoc cref="LoginViewModel.LoginAsync(bool)"/>
    public override async Task<(bool success, string errorMessage)> LoginAsync(bool bypass)
    {
        const string currentMethod = nameof(LoginAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        (bool isSuccess, string message) result = new(false, string.Empty);
        try
        {
            /* 1. Attempt Login */
            result = await base.LoginAsync(bypass);

            /* 2. Check Login success or failure */
            if (result.isSuccess)
            {
                // Navigation runs only after the base login reports success.
                await NavigateAwayAsync();
            }
            else if (!string.IsNullOrEmpty(result.message))
            {
                // failure
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Login failed", result.message);
                // The message returned by the base login is shown as is, under the Login title.
                await DisplayAlert(DisplayStrings.Login, result.message, DisplayStrings.OK);
            }
            else
            {
                // unexpected failure
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Login failed with no message provided.");
            }
        }
        catch (Exception ex)
        {
            // Any exception thrown by the base login, by navigation or by the alert ends up here.
            LogException(_logger, currentMethod, ex);
            // The result is replaced with a failure that carries the generic login error text, so
            // the caller gets a tuple back instead of the exception.
            result = new(false, DisplayStrings.LoginError);
        } /* End Try - Catch Block */
        return result;
    } /* End Task - LoginAsync */

    /// <summary>
    /// NavigateAwayAsync
    /// </summary>
    private async Task NavigateAwayAsync()
    {
        // disable personal pages
        if (Global.TabVisible is not null)
        {
            // The two tabs are hidden by name, and only when the TabVisible delegate has been
            // assigned.
            Global.TabVisible("Current", false);
            Global.TabVisible("List", false);
        } /* End if (Global.TabVisible is not null) */

        // check for EIDC+ data
        if (string.IsNullOrEmpty(AppSettings.EIDCPlusPassword))
        {
            // The "//" prefix makes this an absolute Shell route. An empty or null
            // EIDCPlusPassword sends the user to the settings page; any other value opens the
            // discover page.
            await Shell.Current.GoToAsync("//SettingsView");
        }
        else
        {
            await Shell.Current.GoToAsync("//DiscoverView");
        } /* End if-else (string.IsNullOrEmpty(AppSettings.EIDCPlusPassword)) */
    } /* End Task - NavigateAwayAsync */

    /// <inheritdoc cref="LoginViewModel.ToggleDevModeAsync"/>
    public async Task ToggleDevModeAsync()
    {
        const string currentMethod = nameof(ToggleDevModeAsync);
        // The target state is the opposite of the current AppSettings.DevMode value.
        bool prospectiveDevMode = !AppSettings.DevMode;

        // Only switching dev mode on asks for a password; switching it off skips the prompt.
        if (prospectiveDevMode)
        {
            string password = await DisplayPromptAsync(DisplayStrings.DevMode, DisplayStrings.EnterDevPassword, "OK", "Cancel");
            // The entry is compared case-insensitively with a fixed constant. A null entry also
            // fails string.Equals and gets the invalid-password alert.
            if (!string.Equals(password, "<DEV_MODE_PASSWORD>", StringComparison.OrdinalIgnoreCase))
            {
                await DisplayAlert(DisplayStrings.DevMode, DisplayStrings.InvalidPassword, DisplayStrings.OK);
                return;
            }
        }

        // UserLoginData is updated before the settings are loaded, and its value is then copied to
        // the other stores.
        UserLoginData.DevMode = prospectiveDevMode;

        string message = UserLoginData.DevMode ? DisplayStrings.DevModeOn : DisplayStrings.DevModeOff;
        LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);

        // Save to Settings
        Settings settings = await _settingsRepo.GetSettingsAsync();
        // The chained assignment writes the same value to the in-memory AppSettings and to the
        // loaded Settings object.
        AppSettings.DevMode = settings.DevMode = UserLoginData.DevMode;

        // switch log level accordingly
        if (UserLoginData.DevMode)
        {
            // Dev mode on switches logging to Debug; off switches it back to Information.
            _settingsRepo.UpdateLoggingLevel(Serilog.Events.LogEventLevel.Debug);
        }
        else
        {
            _settingsRepo.UpdateLoggingLevel(Serilog.Events.LogEventLevel.Information);
        }

        // The settings are saved after the log level changes, and the confirmation alert appears
        // only once the save completes.
        await _settingsRepo.SaveAsync(settings);

        await DisplayAlert(DisplayStrings.DevMode, message, DisplayStrings.OK);
    } /* End Task - ToggleDevModeAsync */

    /// <inheritdoc cref="LoginViewModel.ValidateInputAsync"/>
    public async Task ValidateInputAsync()
    {
        const string currentMethod = nameof(ValidateInputAsync);
        string header = DisplayStrings.Login;
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        string msg = string.Empty;
        try
        {
            // The checks run in a fixed order (user name, password, then URL), and the first
            // failure ends the method without logging in.
            if (string.IsNullOrEmpty(UserLoginData.UserName))
            {
                msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.Username);
                // The alert shows the Required_Username text.
                LogAndDisplay(currentMethod, DisplayStrings.Required_Username, header);
                return;
            } /* End if (string.IsNullOrEmpty(UserLoginData.UserName)) */

            if (string.IsNullOrEmpty(UserLoginData.Password))
            {
                msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.Password);
                LogAndDisplay(currentMethod, DisplayStrings.Required_Password, header);
                return;
            } /* End if (string.IsNullOrEmpty(UserLoginData.Password)) */

            // we only check for a set url on on-prem installations
            if (!UserLoginData.IsCloudHosted)
            {
                // Trimming first makes a URL of only spaces count as blank. A null GarbeniaUrl
                // throws here and is caught below.
                string url = UserLoginData.GarbeniaUrl.Trim();
                if (string.IsNullOrEmpty(url))
                {
                    msg = string.Format(DisplayStrings.ValueCannotBeBlank, "URL");
                    LogAndDisplay(currentMethod, msg, header);
                    return;
                } /* End if (string.IsNullOrEmpty(UserLoginData.GarbeniaUrl)) */

                if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    msg = string.Format(DisplayStrings.ValueInvalid, "URL");
                    LogAndDisplay(currentMethod, msg, header);
                    return;
                } /* End if (!url.StartsWith("http", StringComparison.OrdinalIgnoreCase)) */

                // The fixed hyphenated segment is replaced case-insensitively by its lowercase,
                // unhyphenated spelling. Only in this branch is the trimmed, repaired URL written
                // back to UserLoginData.
                if (url.Contains("Intelli-M", StringComparison.OrdinalIgnoreCase))
                {
                    // repair url
                    url = url.Replace("Intelli-M", "intellim", StringComparison.OrdinalIgnoreCase);
                    UserLoginData.GarbeniaUrl = url;
                }
            } /* End if (!UserLoginData.IsCloudHosted) */

            // Validation of Input Complete - Proceed to Login
            await LoginAsync(false);
        }
        catch (Exception ex)
        {
            // Exceptions from validation are logged but not shown; LoginAsync handles its own
            // errors.
            LogException(_logger, currentMethod, ex);
        } /* End Try - Catch Block */
    } /* End Task - ValidateInputAsync */

    /// <inheritdoc cref="LoginViewModel.ViewLog"/>
    public async Task ViewLog()
    {
        const string currentMethod = nameof(ViewLog);
        try
        {
            // This relative route with a source=login query is pushed onto the current navigation
            // stack, unlike the absolute routes in NavigateAwayAsync.
            await Shell.Current.GoToAsync("LogView?source=login");
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            // The alert text is the formatted "unable to navigate" message, a space, and the
            // exception's own message.
            await DisplayAlert(DisplayStrings.Error, string.Format(DisplayStrings.UnableToNavigate, DisplayStrings.PageTitle_Logs) + " " + ex.Message, DisplayStrings.OK);
        } /* End Try - Catch Block */
    } /* End Task - ViewLog */
    #endregion

    #region Interface Member Overrides

    //////
    // ILoginViewModelCommands Overrides
    //////

    /// <inheritdoc cref="LoginViewModel.MachineTranslated"/>
    bool Interfaces.ILoginViewModelCommands.MachineTranslated => base.MachineTranslated;

    /// <inheritdoc cref="LoginViewModel.LoadLanguages"/>
    bool Interfaces.ILoginViewModelCommands.LoadLanguages { get => base.LoadLanguages; set => base.LoadLanguages = value; }

    /// <inheritdoc cref="LoginViewModel.GetAsync"/>
    async Task<LoginData> Interfaces.ILoginViewModelCommands.GetAsync() => await base.GetAsync();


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
} /* End Class - LoginViewModelCommands */
