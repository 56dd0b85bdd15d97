using System.Globalization;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Serilog.Core;
using Serilog.Events;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;
using ZensaVex.Views;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>Login, About, Settings, Logs, Logout and Exit, from the login page against the sign-in stand-in.</summary>
[Collection("App")]
public class SessionTests(AppFixture app)
{
    /// <summary>Opens the login page, lets it load login.json, then types what a user types.</summary>
    static async Task<LoginViewModel> OpenLoginAsync(string url, string user, string password, bool cloudHosted = false)
    {
        await Screen.GoAsync("//LoginView");
        var login = await Eventually(() => Screen.Model as LoginViewModel);
        await MainThread.InvokeOnMainThreadAsync(() => { }); // the page's appearing has run
        // Both flags follow cloudHosted, so a cloud-hosted login always overrides the path.
        Screen.Set("UserLoginData.IsCloudHosted", cloudHosted.ToString());
        Screen.Set("UserLoginData.IsOverridePath", cloudHosted.ToString());
        Screen.Set("UserLoginData.GarbeniaUrl", url);
        Screen.Set("UserLoginData.UserName", user);
        Screen.Set("UserLoginData.Password", password);
        return login;
    }

    [Theory]
    [InlineData(false, true, typeof(DiscoverView))]
    [InlineData(true, true, typeof(DiscoverView))]
    [InlineData(false, false, typeof(SettingsView))]
    public async Task AGoodAccountSignsInIsSavedAndGoesOn(bool cloudHosted, bool plusPasswordSaved, Type next)
    {
        if (!plusPasswordSaved)
            AppSettings.EIDCPlusPassword = ""; // as on a first start (Settings keeps a saved one: its setter ignores "")
        try
        {
            await OpenLoginAsync("http://127.0.0.1", "admin", "secret", cloudHosted);
            // The file is deleted after the page has loaded it, so the file read below can only be
            // the one this login writes.
            string file = Path.Combine(Global.AppDataDirectory, "login.json");
            File.Delete(file);

            Screen.Run("LoginCommand");

            // Without a saved Plus password, the login goes on to Settings instead of Discover.
            await Until(() => next.IsInstanceOfType(Screen.Page));
            string saved = File.ReadAllText(file);
            Assert.Contains("\"userName\": \"admin\"", saved);
            // JSON writes booleans in lower case, hence ToLowerInvariant.
            Assert.Contains($"\"isCloudHosted\": {cloudHosted.ToString().ToLowerInvariant()}", saved);
        }
        finally
        {
            // The fixture's Plus password is restored even if the login fails.
            AppSettings.EIDCPlusPassword = PlusPassword;
        }
    }

    public static TheoryData<string, string, string, string> RefusedLogins => new()
    {
        { "http://127.0.0.1", "admin", "wrong", DisplayStrings.ErrorLoggingGarbenia },
        { "http://127.0.0.1", "clerk", "secret", DisplayStrings.LoginFailed_BadRole.Split('{')[0] },
        { "http://127.0.0.1", "", "secret", DisplayStrings.Required_Username },
        { "http://127.0.0.1", "admin", "", DisplayStrings.Required_Password },
        { " ", "admin", "secret", string.Format(DisplayStrings.ValueCannotBeBlank, "URL") },
        { "http://127.0.0.254", "admin", "secret", DisplayStrings.ErrorLoggingGarbenia }, // no sign-in server there
    };

    [Theory]
    [MemberData(nameof(RefusedLogins))]
    public async Task ARefusedLoginEndsInItsAlertOnTheLoginPage(string url, string user, string password, string message)
    {
        await OpenLoginAsync(url, user, password);
        int shown = StandIn.Shown.Count;

        Screen.Run("LoginCommand");

        // NextDialog waits for the first dialog shown after the recorded count.
        ShownDialog alert = await NextDialog(shown);
        Assert.Equal(DisplayStrings.Login, alert.Title);
        Assert.StartsWith(message, alert.Message);
        Assert.IsType<LoginView>(Screen.Page);
    }

    [Fact]
    public async Task BypassLoginGoesOnWithoutTheSignInServer()
    {
        await OpenLoginAsync("http://127.0.0.254", "admin", "");

        Screen.Run("BypassLoginCommand");

        await Until(() => Screen.Page is DiscoverView);
    }

    [Fact]
    public async Task TheLanguagePickerSetsTheCulture()
    {
        (CultureInfo? culture, CultureInfo? uiCulture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
        try
        {
            await Screen.GoAsync("//AboutView"); // the login page, shown at start, loads the list again when it appears again
            var login = await OpenLoginAsync("http://127.0.0.1", "admin", "secret");
            Assert.Equal(["Deutsch", "Español", "Français", "Italiano", "Українська"], login.LanguageList);

            Screen.Set("SelectedLanguageName", "Deutsch");
            Assert.Equal("de", CultureInfo.DefaultThreadCurrentUICulture?.Name);
            Assert.True(await Task.Run(() => login.MachineTranslated));

            Screen.Set("SelectedLanguageName", "English");
            Assert.Equal("en", CultureInfo.DefaultThreadCurrentUICulture?.Name);
            Assert.False(await Task.Run(() => login.MachineTranslated));
        }
        finally
        {
            (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = (culture, uiCulture);
        }
    }

    [Fact]
    public async Task ViewLogOpensTheLogWithABackButton()
    {
        await OpenLoginAsync("http://127.0.0.1", "admin", "secret");

        Screen.Run("ViewLogCommand");

        var log = await Eventually(() => Screen.Model as ILogViewModelCommands);
        Assert.True(log.BackButtonVisible);
        Screen.Run("BackCommand");
        await Until(() => Screen.Page is LoginView);
    }

    [Theory]
    [InlineData("//LoginView")]
    [InlineData("//AboutView")]
    public async Task ThreeLogoTapsToggleDevModeThroughTheSettings(string route)
    {
        var level = Screen.Services.GetRequiredService<LoggingLevelSwitch>();
        await Screen.GoAsync(route);
        await Eventually(() => Screen.Model as ILoginViewModelCommands);
        // Every route must start with dev mode off. The test turns it back off at the end.
        Assert.False(AppSettings.DevMode);

        int shown = StandIn.Shown.Count;
        // The queued answer goes to the password prompt that the third tap opens.
        StandIn.PromptAnswers.Enqueue("not the password");
        await TapAsync("IMAGE_Logo", 3);
        // The prompt counts as the first new dialog, so the alert to check is the one after it.
        Assert.Equal(DisplayStrings.InvalidPassword, (await NextDialog(shown + 1)).Message);
        Assert.False(AppSettings.DevMode);

        shown = StandIn.Shown.Count;
        StandIn.PromptAnswers.Enqueue("<DEV_MODE_PASSWORD>");
        await TapAsync("IMAGE_Logo", 3);
        Assert.Equal(DisplayStrings.DevModeOn, (await NextDialog(shown + 1)).Message);
        Assert.True(AppSettings.DevMode);
        // Dev mode raises logging to Debug; turning it off returns it to Information.
        Assert.Equal(LogEventLevel.Debug, level.MinimumLevel);

        shown = StandIn.Shown.Count;
        // Turning dev mode off asks for no password, so the alert is the first new dialog.
        await TapAsync("IMAGE_Logo", 3);
        Assert.Equal(DisplayStrings.DevModeOff, (await NextDialog(shown)).Message);
        Assert.False(AppSettings.DevMode);
        Assert.Equal(LogEventLevel.Information, level.MinimumLevel);
    }

    [Fact]
    public async Task AboutShowsVersionBuildDateAndCopyrightFromGlobal()
    {
        await Screen.GoAsync("//AboutView");

        var about = await Eventually(() => Screen.Model as LoginViewModel);
        Assert.Equal(Global.GetLocalizedVersion(), about.LabelVersion);
        Assert.Equal("GARBENIA Connect " + about.LabelVersion, about.AppNameAndVersion);
        Assert.Equal(Global.GetLocalizedBuildDate(), about.BuildDate);
        Assert.Equal($"{DisplayStrings.Copyright} © ZensaVex", about.Copyright);
    }

    [Fact]
    public async Task SettingsShowTheFileSaveThenDiscoverAndResetToDefaults()
    {
        try
        {
            await Screen.GoAsync("//SettingsView");
            // The wait ends only once the settings have loaded, since an empty Settings would fail
            // the checks below.
            var page = await Eventually(() => Screen.Model as SettingsViewModel is { Settings.IsEmpty: false } model ? model : null);
            Assert.Equal(PlusPassword, page.Settings.EIDCPlusPassword);
            Assert.Equal("127.0.0.1:18443", page.Settings.RegistrationPrimary);

            Screen.Set("Settings.EIDC32Password", "new32");
            Screen.Run("SaveCommand");
            await Until(() => Screen.Page is DiscoverView);
            Assert.Equal("new32", AppSettings.EIDC32Password);
            Assert.Contains("\"new32\"", File.ReadAllText(Path.Combine(Global.AppDataDirectory, "settings.json")));

            await Screen.GoAsync("//SettingsView");
            await Until(() => Screen.Model is SettingsViewModel { Settings.EIDC32Password: "new32" });
            Screen.Run("ResetCommand");
            // A new Settings holds the defaults that the reset must restore.
            var defaults = new Settings();
            await Until(() => Screen.Page is DiscoverView);
            Assert.Equal(defaults.EIDC32Password, AppSettings.EIDC32Password);
            Assert.Equal(defaults.RegistrationPrimary, AppSettings.RegistrationPrimary);
            Assert.DoesNotContain("\"new32\"", File.ReadAllText(Path.Combine(Global.AppDataDirectory, "settings.json")));
        }
        finally
        {
            // The reset cleared the Plus password and registration server that the other tests
            // rely on, so both are saved back here.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var settings = Screen.Services.GetRequiredService<ISettingsRepository>();
                Settings data = await settings.GetSettingsAsync();
                data.EIDCPlusPassword = PlusPassword;
                data.RegistrationPrimary = "127.0.0.1:18443";
                await settings.SaveAsync(data);
            });
        }
    }

    [Fact]
    public async Task TheLogShowsWhatTheProgramLoggedAndCopiesItToTheClipboard()
    {
        // The refused login writes the log entry checked below. Its alert is awaited so the entry
        // exists before the log opens.
        await OpenLoginAsync("http://127.0.0.1", "admin", "wrong");
        int shown = StandIn.Shown.Count;
        Screen.Run("LoginCommand");
        await NextDialog(shown);

        await Screen.GoAsync("//LogView");
        // The wait ends only once the log holds entries.
        var log = await Eventually(() => Screen.Model as ILogViewModelCommands is { Logs.Count: > 0 } model ? model : null);
        Assert.Contains(log.Logs, e => e.MethodName == "LoginAsync" && e.Message.Contains("Invalid username or password"));

        shown = StandIn.Shown.Count;
        Screen.Run("CopyClipboardCommand");
        Assert.Equal(DisplayStrings.LogCopiedToClipboard, (await NextDialog(shown)).Message);
        string? copied = await Clipboard.Default.GetTextAsync();
        Assert.Equal(log.FullDataContent, copied);
        Assert.Contains("Invalid username or password", copied);
    }

    [Fact]
    public async Task LogoutClearsTheDeviceListAndReturnsToLogin()
    {
        await app.SelectDeviceAsync("127.0.0.2");

        await Screen.GoAsync("//LogoutView");

        // Logout must also empty the shared device list, not just change the page.
        await Until(() => Screen.Page is LoginView && app.Devices.Devices.Count == 0);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task ExitAsksAndQuitsOnYes(bool answer)
    {
        await Screen.GoAsync("//DiscoverView");
        int shown = StandIn.Shown.Count;
        // The answer is queued before navigating, so the confirmation dialog receives it.
        StandIn.AlertAnswers.Enqueue(answer);
        try
        {
            await Screen.GoAsync("//ExitView");

            ShownDialog asked = await NextDialog(shown);
            Assert.Equal(DisplayStrings.ConfirmExit, asked.Message);
            // Yes closes the only window; no keeps it open and stays on Discover.
            await Until(() => app.Application.Windows.Count == (answer ? 0 : 1));
            if (!answer)
                Assert.IsType<DiscoverView>(Screen.Page);
        }
        finally
        {
            if (app.Application.Windows.Count == 0) // open the app's window again for the other tests
                await MainThread.InvokeOnMainThreadAsync(() => StandIn.OpenWindow(app.Application));
        }
    }
}
