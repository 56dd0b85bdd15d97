/*
 * Loads and saves the application settings as two JSON parts. Site-specific values go in a file
 * whose name the site repository derives from settings.json, and the rest go in settings.json
 * itself. GetSettingsAsync reads the site part first, loads it into the general part, and replaces
 * any missing, empty or unreadable file with saved defaults. It then makes sure a firmware folder
 * is set and exists. Every save first copies SettingsData into the shared AppSettings values. Init
 * with setObjects true sets the file name and an Information logging level, and does so once only.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using Serilog.Core;
using Serilog.Events;

namespace Connect.Repositories
{
    public sealed class SettingsRepository : BaseRepository, ISettingsRepository
    {
        #region Attributes

        /// <summary>
        /// Base name of the general settings file, and also the name handed to the site repository
        /// to derive the site-specific file name.
        /// </summary>
        private readonly string _baseFilename;
        /// <summary>
        /// Serilog level switch injected from outside; setting its MinimumLevel takes effect for
        /// any logger configured with this same switch.
        /// </summary>
        private readonly LoggingLevelSwitch _levelSwitch;
        private ILogger<SettingsRepository> logger;
        /// <summary>
        /// Lazy, so the site repository is resolved only when a file name is first needed; its
        /// current site decides which site-specific file is read and written.
        /// </summary>
        private Lazy<ISiteRepository> Sites;

        #endregion

        #region Properties

        /// <summary>
        /// Replaced as a whole by GetSettingsAsync and GenerateBlankFileAsync; the parameterless
        /// SaveAsync and UpdateAppSettings always read from it.
        /// </summary>
        public Settings SettingsData { get; set; }

        #endregion

        #region Constructors

        public SettingsRepository(ILogger<SettingsRepository> logger, IConnectionManager connectionManager,
            LoggingLevelSwitch levelSwitch, Lazy<ISiteRepository> sites)
            : base(logger, connectionManager)
        {
            this.logger = logger;
            _levelSwitch = levelSwitch;
            Sites = sites;
            _baseFilename = "settings.json";
            SettingsData = new Settings();
        }

        #endregion

        #region Public Methods

        public override void Init(bool setObjects)
        {
            base.Init(setObjects);

            if (setObjects)
            {
                // Guard makes the setup below run once; later calls with setObjects true only
                // repeat base.Init.
                if (_initialized)
                    {
                        return;
                    }

                Filename = _baseFilename;

                // Set default logging level to Information
                UpdateLoggingLevel(LogEventLevel.Information);

                // Flags the service as being initialized
                _initialized = true;
            }

            return;
        }
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Asks the site repository for the name on every call, so it follows site changes:
        /// settings_&lt;siteId&gt;.json once a site is detected, plain settings.json while its
        /// current site is empty.
        /// </summary>
        private string GetFilename()
        {
            return Sites.Value.GetSiteSpecificFilename(_baseFilename);
        }

        /// <summary>
        /// The site part becomes a fresh Settings_Site(true) when its file is missing or empty. The
        /// general file is replaced by defaults plus the site part, and saved, when it is missing,
        /// empty, deserializes to a result with IsEmpty set, or when anything throws. Only the
        /// successful-read path calls UpdateAppSettings directly; the other paths reach it through
        /// SaveAsync.
        /// </summary>
        public async Task<Settings> GetSettingsAsync()
        {
            var content = string.Empty;
            var currentMethod = "GetSettingsAsync";
            // Default site part, kept if a failure happens before the site file is parsed, so the
            // catch block still has a value to build defaults from.
            var site = new Settings_Site();
            
            LogInformation(DisplayStrings.LogMethod, currentMethod);

            try
            {
                try
                {
                    var filename = GetFilename();
                    if (File.Exists(FullPath(filename)))
                    {
                        // This is a read-only file, so read whole file in at once
                        content = ReadLines(filename);

                        LogDebug(DisplayStrings.LogMethod, "Site Settings file found, content read", content);

                        if (string.IsNullOrEmpty(content))
                        {
                            site = new Settings_Site(true);
                            LogInformation(DisplayStrings.LogMethod, "Site Settings file is empty");
                        }
                        else
                        {
                            site = Settings_Site.Deserialize(content);
                        }
                    }
                    else
                    {
                        site = new Settings_Site(true);
                    }

                    // The general file is checked by its base name whichever site is active.
                    if (!File.Exists(FullPath(_baseFilename)))
                    {
                        LogInformation(DisplayStrings.LogMethod, "Unable to find Settings file, generating new");
                        SettingsData = new Settings();
                        SettingsData.LoadSiteInformation(site);
                        await SaveAsync(SettingsData);
                    }
                    else
                    {
                        // This is a read-only file, so read whole file in at once
                        content = ReadLines(_baseFilename);

                        if (string.IsNullOrEmpty(content))
                        {
                            LogInformation(DisplayStrings.LogMethod, "Settings file is empty, generating new");
                            SettingsData = await GenerateBlankFileAsync(site);
                        }
                        else
                        {
                            var data = Settings.Deserialize(content);

                            // A result flagged IsEmpty is treated like an empty file and replaced
                            // with defaults.
                            if (data.IsEmpty)
                            {
                                LogInformation(DisplayStrings.LogMethod, "Settings file cannot be deserialized, generating new", content);
                                SettingsData = await GenerateBlankFileAsync(site);
                            }
                            else
                            {
                                // Site values are loaded into the general settings before the
                                // result becomes SettingsData and is pushed to AppSettings.
                                data.LoadSiteInformation(site);

                                SettingsData = data;

                                UpdateAppSettings();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse failure discards the file content and writes a fresh
                    // default file, keeping whatever site part was read before the failure.
                    LogException(logger, currentMethod, content, ex);
                    SettingsData = await GenerateBlankFileAsync(site);
                }

                return SettingsData;
            }
            finally
            {
                // Runs on every path out of the try, including the exception path. An empty
                // firmware folder defaults to Firmware under the app data directory, is pushed to
                // AppSettings and saved, and a missing directory is created.
                if (string.IsNullOrEmpty(SettingsData.FirmwareFolder))
                {
                    AppSettings.LocalFirmwareFolder = SettingsData.FirmwareFolder = Path.Combine(Global.AppDataDirectory, "Firmware");
                    await SaveAsync(SettingsData);
                }
                
                if (!Directory.Exists(SettingsData.FirmwareFolder))
                {
                    LogInformation(DisplayStrings.LogMethod, "Firmware folder does not exist, creating: " +  SettingsData.FirmwareFolder);
                    Directory.CreateDirectory(SettingsData.FirmwareFolder);
                }
                
                LogDebug(DisplayStrings.LogMethod, "Firmware folder set to: " +  SettingsData.FirmwareFolder);
            }
        }

        /// <summary>
        /// Writes the current SettingsData in two steps: the site part to the site-specific file,
        /// then the full settings through the single-argument write. If the first write throws, the
        /// second is skipped; the failure is logged and false is returned.
        /// </summary>
        public async Task<bool> SaveAsync()
        {
            var currentMethod = "SaveAsync";

            LogInformation(DisplayStrings.LogMethod, currentMethod);

            try
            {
                UpdateAppSettings();

                // Builds the site part from the current settings for the site-specific file.
                var content = Settings_Site.Serialize(new Settings_Site(SettingsData));
                var filename = GetFilename();
                await WriteLinesAsync(filename, content);

                // Write the rest of the non-site settings
                content = Settings.Serialize(SettingsData);
                await WriteLinesAsync(content);
                return true;
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// Same two writes as the parameterless overload, but serializing data instead of
        /// SettingsData; SettingsData itself is not replaced here.
        /// </summary>
        public async Task<bool> SaveAsync(Settings data)
        {
            var currentMethod = "SaveAsync";

            LogInformation(DisplayStrings.LogMethod, currentMethod + "(Settings)");
            
            try
            {
                // UpdateAppSettings copies from SettingsData, not from data, so AppSettings
                // receives the values SettingsData holds at this call.
                UpdateAppSettings();

                var content = Settings_Site.Serialize(new Settings_Site(data));
                var filename = GetFilename();
                await WriteLinesAsync(filename, content);

                // Write the rest of the non-site settings
                content = Settings.Serialize(data);
                await WriteLinesAsync(content);

                return true;

            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// Takes effect immediately for loggers bound to this switch; Init sets Information as the
        /// starting level.
        /// </summary>
        public void UpdateLoggingLevel(LogEventLevel newLevel)
        {
            _levelSwitch.MinimumLevel = newLevel;
        }

        /// <summary>
        /// Creates default settings carrying the given site part, saves both files, then makes the
        /// result the current SettingsData and returns it.
        /// </summary>
        private async Task<Settings> GenerateBlankFileAsync(Settings_Site site)
        {
            var data = new Settings();
            data.LoadSiteInformation(site);
            await SaveAsync(data);
            SettingsData = data;
            return data;
        }

        /// <summary>
        /// Copies each persisted setting into the shared AppSettings values that other code reads.
        /// Runs at the start of every save and after a successful load, so AppSettings tracks
        /// SettingsData at those points.
        /// </summary>
        private void UpdateAppSettings()
        {
            AppSettings.BypassARPTable = SettingsData.BypassARPTable;
            AppSettings.CustomerID = SettingsData.CustomerId;
            AppSettings.DetailedExceptionLogging = SettingsData.DetailedExceptionLogging;
            AppSettings.DeviceStatusRefreshRate = SettingsData.DeviceStatusRefreshRate;
            AppSettings.DeviceUsername = SettingsData.DeviceUserName;
            AppSettings.DisplayRESTMessages = SettingsData.DisplayRESTMessages;
            AppSettings.EIDC32Password = SettingsData.EIDC32Password;
            AppSettings.EIDCPlusPassword = SettingsData.EIDCPlusPassword;
            AppSettings.EventRefreshRate = SettingsData.EventRefreshRate;
            AppSettings.FullLogging = SettingsData.FullLogging;
            AppSettings.InputRefreshRate = SettingsData.InputRefreshRate;
            AppSettings.LocalFirmwareFolder = SettingsData.FirmwareFolder;
            AppSettings.LocalPrimaryAddress = SettingsData.LocalPrimary;
            AppSettings.LocalSecondaryAddress = SettingsData.LocalSecondary;
            AppSettings.MaxBufferedEvents = SettingsData.MaxBufferedEvents;
            AppSettings.RegistrationCertificateFile = SettingsData.RegistrationCertificateFile;
            AppSettings.RegistrationFirmwareFolder = SettingsData.RegistrationFirmwareFolder;
            AppSettings.RegistrationFirmwareFolderHttps = SettingsData.RegistrationFirmwareFolderHttps;
            AppSettings.RegistrationFirmwareFile = SettingsData.RegistrationFirmwareFile;
            AppSettings.RegistrationPrimary = SettingsData.RegistrationPrimary;
            AppSettings.RegistrationSecondary = SettingsData.RegistrationSecondary;
            AppSettings.RememberDevices = SettingsData.RememberDevices;
            AppSettings.SaveDownloadFiles = SettingsData.SaveDownloadFiles;
            AppSettings.StatusTextTimeoutMilliseconds = SettingsData.StatusTextTimeoutMilliseconds;
            AppSettings.TCPRetries = SettingsData.TCPRetries;
        }

        #endregion
    }
}
