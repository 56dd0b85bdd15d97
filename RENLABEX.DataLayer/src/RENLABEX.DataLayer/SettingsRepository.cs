/*
 * Keeps application settings as JSON in a text file under the app data directory. GetSettingsAsync
 * loads the file, or writes a new default Settings when the file is missing, empty, unreadable or
 * undeserializable. It then makes sure a firmware folder is set and exists. Every save first
 * copies the current Settings property into the static Global values, so Global stays in step with
 * what was last loaded or assigned. A shared LoggingLevelSwitch controls the minimum level of
 * whichever Serilog logger StartWritingToFile or StopWritingToFile has most recently installed.
 */
using System.Text.Json;
using Common.Library;
using Common.Library.Logging;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.Helper;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace RENLABEX.DataLayer
{
    public class SettingsRepository : TextRepository, ISettingsRepository
    {
        private ILogger<SettingsRepository> _logger = NullLogger<SettingsRepository>.Instance;
        public Settings? Settings { get; set; }
        /// <summary>
        /// Shared by every logger built in StartWritingToFile and StopWritingToFile, so
        /// UpdateLoggingLevel changes the level of the current logger without rebuilding it.
        /// </summary>
        private readonly LoggingLevelSwitch _levelSwitch;
        private readonly LoggerConfiguration _loggerConfig;

        /// <summary>
        /// The base Init runs on every call. The filename and the Information logging level are set
        /// only the first time Init runs with setObjects true, and later calls return early.
        /// </summary>
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                if (_initialized)
                    return;
                Filename = "renlabex_settings.txt";
                UpdateLoggingLevel(LogEventLevel.Information);
                _initialized = true;
            }
        }

        /// <summary>
        /// Every branch leaves Settings non-null or replaced by a fresh default. The finally block
        /// then runs after every path, including the exception path.
        /// </summary>
        public async Task<Settings?> GetSettingsAsync()
        {
            var content = string.Empty;
            var currentMethod = "GetSettingsAsync";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                if (!File.Exists(FullPath(Filename)))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find Settings file, generating new");
                    Settings = new Settings();
                    await SaveAsync(Settings);
                    return Settings;
                }
                else
                {
                    // ReadLines logs and returns an empty string on a read error. A file that
                    // exists but cannot be read therefore takes the same regeneration path as an
                    // empty one.
                    content = ReadLines();
                    if (string.IsNullOrEmpty(content))
                    {
                        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Settings file is empty, generating new");
                        return await GenerateBlankFileAsync();
                    }
                    else
                    {
                        // A literal JSON null deserializes to null and is regenerated like an
                        // empty file. Malformed JSON throws instead and reaches the catch, which
                        // also regenerates.
                        var deserialized = JsonSerializer.Deserialize<Settings>(content, Global.SerializationOptions);
                        if (deserialized == null)
                        {
                            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Settings file cannot be deserialized, generating new", content);
                            return await GenerateBlankFileAsync();
                        }
                        else
                        {
                            Settings = deserialized;
                            // Global is refreshed only on a successful load. The regeneration
                            // paths update it through SaveAsync.
                            UpdateGlobal();
                            return Settings;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogException(_logger, currentMethod, content, exception);
                return await GenerateBlankFileAsync();
            }
            finally
            {
                // The comparison is true when Settings is null, when FirmwareFolder is null, or
                // when FirmwareFolder is empty. For example, an empty string gives Equals true,
                // and true != false holds, so the folder becomes AppDataDirectory/Firmware and is
                // saved at once.
                if ((Settings?.FirmwareFolder?.Equals(string.Empty)) != false)
                {
                    Global.LocalFirmwareFolder = Settings!.FirmwareFolder = Path.Combine(Global.AppDataDirectory, "Firmware");
                    await SaveAsync(Settings);
                }

                // Creates the folder when the path is set but missing on disk.
                // Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(Settings?.FirmwareFolder))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Firmware folder does not exist, creating: " + Settings?.FirmwareFolder!);
                    Directory.CreateDirectory(Settings!.FirmwareFolder!);
                }

                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Firmware folder set to: " + Settings?.FirmwareFolder);
            }
        }

        /// <summary>
        /// Serializes the Settings property as it stands. The result is true unless UpdateGlobal or
        /// serialization throws, because WriteLinesAsync logs its own write errors and does not
        /// rethrow them.
        /// </summary>
        public async Task<bool> SaveAsync()
        {
            var currentMethod = "SaveAsync";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                UpdateGlobal();

                var json = JsonSerializer.Serialize(Settings, Global.SerializationOptions);
                await WriteLinesAsync(json);
                return true;
            }
            catch (Exception exception)
            {
                LogException(_logger, currentMethod, exception);
                return false;
            }
        }

        /// <summary>
        /// This overload writes the given data to the file, but UpdateGlobal still reads the
        /// Settings property. Global therefore reflects Settings, not data, unless the two are the
        /// same object.
        /// </summary>
        public async Task<bool> SaveAsync(Settings data)
        {
            var currentMethod = "SaveAsync";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod + "(data)");
            try
            {
                UpdateGlobal();

                var json = JsonSerializer.Serialize(data, Global.SerializationOptions);
                await WriteLinesAsync(json);
                return true;
            }
            catch (Exception exception)
            {
                LogException(_logger, currentMethod, exception);
                return false;
            }
        }

        /// <summary>
        /// Takes effect immediately for any logger built with MinimumLevel.ControlledBy on this
        /// switch.
        /// </summary>
        public void UpdateLoggingLevel(LogEventLevel newLevel)
        {
            _levelSwitch.MinimumLevel = newLevel;
        }

        /// <summary>
        /// The file sink rolls daily, so Serilog inserts a date into the file name it writes to.
        /// </summary>
        public void StartWritingToFile(string filePath)
        {
            // Configure Serilog to write to a file
            var config = new LoggerConfiguration().MinimumLevel.ControlledBy(_levelSwitch);
            config.WriteTo.Sink(new InMemoryLogSink());
            config.WriteTo.File(
                filePath,
                rollingInterval: RollingInterval.Day
            );

            // Replace the existing logger with the updated one
            Log.CloseAndFlush();
            // CloseAndFlush runs before the replacement so the previous logger writes out any
            // buffered events first.
            Log.Logger = config.CreateLogger();
        }

        /// <summary>
        /// Rebuilds the logger with only the in-memory sink, which stops file output while keeping
        /// the same level switch.
        /// </summary>
        public void StopWritingToFile()
        {
            // Write to the in-memory sink
            var config = new LoggerConfiguration().MinimumLevel.ControlledBy(_levelSwitch);
            config.WriteTo.Sink(new InMemoryLogSink());
            // Replace the existing logger with the updated one
            Log.CloseAndFlush();
            Log.Logger = config.CreateLogger();
        }

        #region private methods

        /// <summary>
        /// Writes a default Settings to disk and makes it the current Settings. Callers use this as
        /// the fallback when loading fails.
        /// </summary>
        private async Task<Settings> GenerateBlankFileAsync()
        {
            var data = new Settings();
            await SaveAsync(data);
            Settings = data;
            return data;
        }

        /// <summary>
        /// Copies each setting into the static Global values. It requires Settings to be non-null.
        /// Otherwise the dereference throws, and SaveAsync's catch turns that into a false result.
        /// </summary>
        private void UpdateGlobal()
        {
            Global.Username = Settings!.UserName;
            Global.EIDC32Password = Settings.EIDC32Password;
            Global.EIDCPlusPassword = Settings.EIDCPlusPassword;
            Global.LocalFirmwareFolder = Settings.FirmwareFolder!;
            Global.CustomerID = Settings.CustomerId!;
            Global.RegistrationPrimary = Settings.RegistrationPrimary;
            Global.RegistrationSecondary = Settings.RegistrationSecondary;
            Global.LocalPrimaryAddress = Settings.LocalPrimary;
            Global.LocalSecondaryAddress = Settings.LocalSecondary;
            Global.RegistrationFirmwareFolder = Settings.RegistrationFirmwareFolder;
            Global.RegistrationFirmwareFolderHttps = Settings.RegistrationFirmwareFolderHttps;
            Global.RegistrationFirmwareFile = Settings.RegistrationFirmwareFile;
            Global.RegistrationCertificateFile = Settings.RegistrationCertificateFile;
            Global.DetailedExceptionLogging = Settings.DetailedExceptionLogging;
            Global.RememberDevices = Settings.RememberDevices;
            Global.MaxBufferedEvents = Settings.MaxBufferedEvents;
            Global.InputRefreshRate = Settings.InputRefreshRate;
            Global.DeviceStatusRefreshRate = Settings.DeviceStatusRefreshRate;
            Global.EventRefreshRate = Settings.EventRefreshRate;
            Global.SaveDownloadFiles = Settings.SaveDownloadFiles;
            Global.FullLogging = Settings.FullLogging;
            Global.StatusTextTimeoutMilliseconds = Settings.StatusTextTimeoutMilliseconds;
            Global.DisplayRESTMessages = Settings.DisplayRESTMessages;
        }
        #endregion
    }
}
