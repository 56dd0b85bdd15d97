using System;
using System.IO;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

using Connect.Library;
using Connect.Repositories.Interfaces;

using System.Reflection;


namespace ZensaVex
{
    public partial class App : Application
    {
        /// <summary>
        /// Stays null when Global.LoggerFactory is unset; every logging call here checks for that,
        /// so the app still runs without logging.
        /// </summary>
        readonly private ILogger? _logger;
        readonly private ISettingsRepository _settingsRepo;
        readonly private IFirmwareRepository _firmwareRepo;
        readonly private IDeviceRepository _deviceRepo;
        readonly private ISiteRepository _siteRepo;

        /// <summary>
        /// Initializes a new instance of the <see cref="App"/> class.
        /// </summary>
        public App(
            ISettingsRepository settingsRepo,
            IFirmwareRepository firmwareRepo,
            IDeviceRepository deviceRepo,
            ISiteRepository siteRepo)
        {
            InitializeComponent();

            const string currentMethod = nameof(App);

            // Get logger from the global logger factory
            if (Global.LoggerFactory is not null)
            {
                _logger = Global.LoggerFactory.CreateLogger<App>();
            }

            // Store this information in the Global class.
            Global.AppStartTime = DateTime.Now;
            Global.Copyright = GetCopyright();

            var current = DateTime.Now;
            Global.AppVersion = AppInfo.VersionString == "4.0.0.0"
                ? $"1.3.0.{current.Year.ToString()[ 2.. ]}{current.DayOfYear:D3}"
                : AppInfo.VersionString;


            // Store the repositories
            _settingsRepo = settingsRepo;
            _firmwareRepo = firmwareRepo;
            _deviceRepo = deviceRepo;
            _siteRepo = siteRepo;

            #region Header strings

            LogInformation("---------------------------------------------");
            // Logs the raw platform version string, not the value just stored in
            // Global.AppVersion.
            var message = $"ZensaVex {DisplayStrings.Version}: {Microsoft.Maui.ApplicationModel.AppInfo.VersionString}";
            LogInformation(message);
            LogInformation("---------------------------------------------");

            // Must be set before the migration below, which builds all of its paths from this
            // directory.
            Global.AppDataDirectory = FileSystem.Current.AppDataDirectory;
            LogInformation(currentMethod, "App Data Directory", Global.AppDataDirectory);

            #endregion

            #region Global methods & actions to be used in the view models

            // These delegates resolve Shell.Current when called, not now, so they only work once
            // CreateWindow has put the AppShell on screen.
            Global.DisplayAlert = DisplayAlert;
            Global.DisplayAlert2 = DisplayAlert2;
            Global.DisplayPrompt = DisplayPromptAsync;

            Global.Goto = GoToAsync;

            // Lets view models and background code queue work onto the UI thread without referring
            // to MAUI directly.
            Global.UIWorkerThread = MainThread.BeginInvokeOnMainThread;

            #endregion

            // Add exception handler for unhandled exceptions
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // ExceptionObject is typed as object, so a non-Exception value falls through to
                // the second log call without a stack trace; with no logger nothing is written.
                if (_logger is not null && e.ExceptionObject is Exception exception)
                {
                    _logger.LogError(exception, "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅴",
                        currentMethod, "Unhandled exception in the application.");
                    return;
                }

                _logger?.LogError("ⓜ{CurrentMethod}ⓜ🅴{ex}🅴",
                    currentMethod, "Unhandled exception in the application. Exception object is not of type Exception.");
            };

            #region Migrate old file names to new . style

            // The legacy login file is the marker for the whole migration; since it is last in the
            // list it is renamed only after the others, and if its move fails the migration runs
            // again on the next start.
            var oldFileName = Path.Combine(Global.AppDataDirectory, "renlabex_login.txt");
            if (File.Exists(oldFileName))
            {
                var nameMappings = new (string oldName, string newName)[]
                {
                    ("renlabex_savedConfig.txt", "savedConfig.json"),
                    ("renlabex_networkNodes.txt", "networkNodes.json"),
                    ("renlabex_devices.txt", "devices.json"),
                    ("renlabex_search.txt", "discover.json"),
                    ("renlabex_certificates.txt", "certificates.json"),
                    ("renlabex_firmware.txt", "firmware.json"),
                    ("renlabex_settings.txt", "settings.json"),
                    ("renlabex_login.txt", "login.json")
                };

                LogInformation(currentMethod, "Migrating old file names to new format...");
                foreach (var mapping in nameMappings)
                {
                    var oldPath = Path.Combine(Global.AppDataDirectory, mapping.oldName);
                    var newPath = Path.Combine(Global.AppDataDirectory, mapping.newName);
                    if (File.Exists(oldPath))
                    {
                        try
                        {
                            // When both names exist the new file wins and the old one is deleted,
                            // so already migrated data is never overwritten.
                            if (!File.Exists(newPath))
                            {
                                File.Move(oldPath, newPath);
                                LogInformation(currentMethod, $"Renamed: {mapping.oldName} -> {mapping.newName}");
                            }
                            else
                            {
                                File.Delete(oldPath);
                                LogInformation(currentMethod, $"Deleted old file: {mapping.oldName} (new file already exists)");
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged for that file only and the loop goes on with the
                            // next mapping.
                            _logger?.LogError(ex, "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅴",
                                currentMethod, $"Failed to rename {mapping.oldName} to {mapping.newName}");
                        }
                    }
                }
                LogInformation(currentMethod, "File migration completed.");
            }

            #endregion

            // Load repositories synchronously during startup to ensure data is available
            Task.Run(async () => await InitializeRepositoriesAsync(currentMethod)).Wait();
        }

        /// <summary>
        /// Initializes all repositories and loads data.
        /// </summary>
        async private Task InitializeRepositoriesAsync(string parentMethod)
        {
            // Called from the constructor through Task.Run(...).Wait(), so app start blocks until
            // this finishes; any exception stops the remaining steps and is only logged, so the
            // constructor continues with partly loaded repositories instead of failing.
            try
            {

                // Load the device repository
                LogInformation(parentMethod, "Loading device repository...");
                // Each repository gets Init(true) before its data calls; PerformCleanup passes
                // false to shut them down.
                _deviceRepo.Init(true);

                // Load the site repository.
                LogInformation(parentMethod, "Detecting current network site...");
                _siteRepo.Init(true);
                await _siteRepo.DetectCurrentSiteAsync();

                LogInformation(parentMethod, "Loading settings from file...");
                _settingsRepo.Init(true);
                await _settingsRepo.GetSettingsAsync();

                LogInformation(parentMethod, "Loading firmware and certificate lists...");
                _firmwareRepo.Init(true);
                await _firmwareRepo.GetFirmwareListAsync();
                await _firmwareRepo.GetCertificateListAsync();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅴",
                    parentMethod, "Error initializing repositories");
            }
        }

        void LogInformation(string message)
        {
            // Checking IsEnabled first skips the log call entirely when Information is filtered
            // out.
            if (_logger is null || !_logger.IsEnabled(LogLevel.Information))
            { return; }

            _logger.LogInformation(message);
        }

        void LogInformation(string method, string message)
        {
            if (_logger is null || !_logger.IsEnabled(LogLevel.Information))
            { return; }

            // Named placeholders CurrentMethod and Message keep the method and text as separate
            // fields for structured log sinks.
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", method, message);
        }

        void LogInformation(string method, string message, string content)
        {
            if (_logger is null || !_logger.IsEnabled(LogLevel.Information))
            { return; }

            // Adds a Content field, used here for the app data directory path.
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", method, message, content);
        }

        #region Lifecycle

        /// <summary>
        /// Forwards to PerformCleanup.
        /// </summary>
        public void OnAppDisappearing()
        {
            PerformCleanup();
        }

        /// <summary>
        /// Performs cleanup operations.
        /// </summary>
        private void PerformCleanup()
        {
            const string LOCATION = nameof(PerformCleanup);

            // Logs directly rather than through LogInformation, so it skips the IsEnabled check.
            _logger?.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
                LOCATION,
                "Performing application cleanup...");

            // Shutdown repositories to free resources.
            _settingsRepo.Init(false);
            _firmwareRepo.Init(false);
            _deviceRepo.Init(false);
        }

        #endregion

        #region Local methods available to the view models


        /// <summary>
        /// This AppShell becomes Shell.Current, which the static alert, prompt and navigation
        /// helpers depend on.
        /// </summary>
        protected override Window CreateWindow(IActivationState? activationState)
        {
            // Build the MAUI Shell from XAML
            return new Window(new AppShell());
        }

        public static async Task DisplayAlert(string title, string message, string cancel)
        {
        
            await Shell.Current.CurrentPage.DisplayAlertAsync(title, message, cancel);
        }

        public static async Task<bool> DisplayAlert2(string title, string message, string accept, string cancel)
        {
           return await Shell.Current.CurrentPage.DisplayAlertAsync(title, message, accept, cancel);
        }

        public static async Task<string?> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel")
        {
            // Prompts go through the Shell itself, unlike the alerts, which go through its current
            // page.
            return await Shell.Current.DisplayPromptAsync(title, message, accept, cancel);
        }

        public static async Task GoToAsync(string location)
        {
            await Shell.Current.GoToAsync(location);
        }

        /// <summary>
        /// Retrieves the copyright information from the assembly metadata.
        /// </summary>
        /// <returns>
        /// The copyright string associated with the assembly, or 
        /// <see langword="Connect.Library.DisplayStrings.CopyrightNotAvailable"/> if the copyright information is not available.
        /// </returns>
        public static string GetCopyright()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var attribute = (AssemblyCopyrightAttribute?)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            return attribute?.Copyright ?? DisplayStrings.CopyrightNotAvailable;
        }

        #endregion
    }
}
