using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.Firmware;
using Connect.Models.REST;
using Microsoft.Extensions.Logging;

namespace Connect.Comms;

/// <summary>
/// Handles firmware-related operations such as parsing, validation, and transmission.
/// </summary>
public sealed class FirmwareHandler : CommsCommandBase, IFirmwareHandler
{
    #region Fields

    private ILogger<FirmwareHandler> _logger;
    private IDeviceRestClient _client;

    // Static folder path for general downloads
    private static readonly string _generalDownloadFolder =
        Path.Join(AppSettings.LocalFirmwareFolder, $"Downloads");

    // Static folder path for web pages
    private static readonly string _webDownloadFolder =
        Path.Join(_generalDownloadFolder, $"WebPages");

    // Static folder path for database
    private static readonly string _databaseDownloadFolder =
        Path.Join(_generalDownloadFolder, $"Database");

    #endregion
    #region Constructor

    /// <summary>
    /// Creates the handler, which uploads the firmware files through the given REST client.
    /// </summary>
    /// <param name="logger">Logger of this class.</param>
    /// <param name="client">REST client holding the download queue.</param>
    public FirmwareHandler(ILogger<FirmwareHandler> logger, IDeviceRestClient client) : base(logger)
    {
        _logger         = logger;
        _client         = client;
        ParsedFirmware  = new ParsedFirmware();
    }

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets the parsed firmware information.
    /// </summary>
    public ParsedFirmware ParsedFirmware { get; set; }

    #endregion
    #region Events

    /// <summary>
    /// Event raised when a status update occurs.
    /// </summary>
    public event StatusTextEventHandler StatusUpdateAsync;

    #endregion

    #region Private Methods

    /// <summary>
    /// Raises the status update event and logs the message to the logger.
    /// </summary>
    /// <param name="currentMethod">The method calling this function.</param>
    /// <param name="statusText">The status text to be logged and raised via the event.</param>
    /// <param name="level">The log level for the message.</param>
    private async Task OnStatusUpdateAsync(
        string currentMethod,
        string statusText,
        LogLevel level = LogLevel.Information)
    {
        // Trace and Critical messages are not logged, but the event below still fires for them.
        switch (level)
        {
            case LogLevel.Debug:
                LogDebug(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, statusText)));
                break;

            case LogLevel.Information:
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, statusText)));
                break;

            case LogLevel.Warning:
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, statusText)));
                break;

            case LogLevel.Error:
                LogError(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, statusText)));
                break;
        }

        if (StatusUpdateAsync != null)
        {
            // Handlers are awaited one after another, in subscription order. An exception from one
            // stops the rest and reaches the caller.
            var handlers = StatusUpdateAsync.GetInvocationList().Cast<StatusTextEventHandler>();
            foreach (var handler in handlers)
            {
                await handler(this, new StatusTextEventArgs(statusText));
            }
        }

        // MAUI requires this to display the results
        await Task.Yield();
    }

    #endregion
    // //
    #region Private Methods - Reading Firmware

    /// <summary>
    /// Generates an MD5 hash for the supplied byte array.
    /// </summary>
    /// <param name="data">The data to be hashed.</param>
    /// <returns>The MD5 hash represented as a hexadecimal string.</returns>
    public string HashData(byte[] data)
    {
        // 16 MD5 bytes become 32 lowercase hex characters, the form later compared against stored
        // hashes.
        var hash = Convert.ToHexStringLower(MD5.HashData(data));

        LogDebug(
            UnifiedLogger.Format(
                (UnifiedLogger.CurrentMethod, "HashData"),
                (UnifiedLogger.Message, "Generated hash is"),
                (UnifiedLogger.JsonContent, hash)));

        return hash;
    }

    /// <summary>
    /// Reads and validates a certificate file from a given file path.
    /// Performs a self-signed validation, checks issuer chain, and extracts relevant certificate properties.
    /// </summary>
    /// <param name="filename">The path to the certificate file.</param>
    /// <returns>A <see cref="CertificateFile"/> object containing validated certificate properties.</returns>
    public CertificateFile ReadCertificateFile(string filename)
    {
        const string currentMethod = nameof(ReadCertificateFile);

        // Failed self-signed or chain checks only log warnings; the certificate is still returned.
        // Only load or read errors throw, wrapped as InvalidOperationException.
        try
        {
            // // Load the certificate data

            var data        = File.ReadAllBytes(filename);
            var certificate = X509CertificateLoader.LoadCertificateFromFile(filename);

            // // Perform a simple self-signed validation

            if (certificate.Verify())
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Certificate is valid (simple check).")));
            }
            else
            {
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Certificate validation failed (simple check).")));
            }

            // // Setup a chain verification policy

            var chain = new X509Chain
            {
                ChainPolicy =
                {
                    RevocationMode    = X509RevocationMode.Online,
                    VerificationFlags = X509VerificationFlags.NoFlag
                }
            };

            // Build returns false rather than throwing for an untrusted or revoked chain. Online
            // revocation checking may reach the network.
            if (chain.Build(certificate))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Certificate chain is valid.")));
            }
            else
            {
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Certificate chain validation failed.")));

                foreach (var status in chain.ChainStatus)
                {
                    LogWarning(
                        UnifiedLogger.Format(
                            (UnifiedLogger.CurrentMethod, currentMethod),
                            (UnifiedLogger.Message, "Status"),
                            (UnifiedLogger.JsonContent, status.Status)));

                    LogWarning(
                        UnifiedLogger.Format(
                            (UnifiedLogger.CurrentMethod, currentMethod),
                            (UnifiedLogger.Message, "Information"),
                            (UnifiedLogger.JsonContent, status.StatusInformation)));
                }
            }

            // // Extract certificate properties

            var friendlyName = certificate.FriendlyName;
            var issuedTo     = certificate.Subject;
            // NotBefore and NotAfter are in local time and are formatted as 24-hour text.
            var validFrom    = certificate.NotBefore.ToString("yyyy-MM-dd HH:mm:ss");
            var validTo      = certificate.NotAfter.ToString("yyyy-MM-dd HH:mm:ss");
            var serialNumber = certificate.SerialNumber;
            var thumbprint   = certificate.Thumbprint;

            var certFile = new CertificateFile
            {
                FriendlyName = friendlyName,
                IssuedTo     = issuedTo,
                ValidFrom    = validFrom,
                ValidTo      = validTo,
                SerialNumber = serialNumber,
                Thumbprint   = thumbprint,
                Data         = data
            };

            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Certificate properties extracted successfully.")));

            return certFile;
        }
        catch (Exception exception)
        {
            LogException(_logger, currentMethod, exception);
            throw new InvalidOperationException($"Error reading or validating certificate: {exception.Message}", exception);
        }
    }

    /// <summary>
    /// Reads and processes a firmware file from a given file path.
    /// </summary>
    /// <param name="fileName">The path to the firmware file.</param>
    /// <returns>True if the file is read successfully; otherwise, false.</returns>
    public bool ReadFirmwareFile(string fileName)
    {
        return ReadFirmwareFile(fileName, string.Empty);
    }

    /// <summary>
    /// Reads and processes a firmware file from a given file path.
    /// </summary>
    /// <param name="fileName">The path to the firmware file.</param>
    /// <param name="version">An optional version override. If empty, uses the existing version from the file.</param>
    /// <returns>True if the file is read successfully; otherwise, false.</returns>
    public bool ReadFirmwareFile(string fileName, string version)
    {
        const string currentMethod = "ReadFirmwareFile";
        if (string.IsNullOrEmpty(version))
        {
            // The placeholder version. GetFirmwareVersion treats it the same as no version and
            // returns the unspecified text.
            version = "99.99.99";
        }

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(fileName),
                    UnifiedLogger.Param1(version)));
        }

        try
        {
            ArgumentNullException.ThrowIfNull(fileName, nameof(fileName));

            // The previous parse is replaced before any check, so a failed read never leaves stale
            // data marked as current.
            ParsedFirmware = new ParsedFirmware(fileName, version);

            var file = fileName;
            // A bare name with no separator is looked up in LocalFirmwareFolder. Example: "fw.zip"
            // becomes LocalFirmwareFolder/fw.zip. Any path containing a slash is used as given.
            if (!fileName.Contains('/') && !fileName.Contains('\\'))
            {
                file = Path.Join(AppSettings.LocalFirmwareFolder, Path.GetFileName(fileName));
            }

            // Test to see if the file exists
            if (!File.Exists(file))
            {
                LogError(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "File does not exist"),
                        (UnifiedLogger.JsonContent, file)));

                throw new FileNotFoundException(file);
            }

            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Reading firmware file"),
                    (UnifiedLogger.JsonContent, file)));

            ParsedFirmware.Filename = Path.GetFileName(file);

            // Read the file
            var data = File.ReadAllBytes(file);

            // An empty file is routed through the catch below, so the method returns false rather
            // than throwing.
            if (data is null || data.Length == 0)
            {
                ParsedFirmware.IsValid = false;
                throw new NullReferenceException($"No data received");
            }

            ParsedFirmware.RawData = data;
            ParsedFirmware.Hash    = HashData(data);

            // Get the file extension to determine the file type, etc.

            var fileInfo  = new FileInfo(fileName);
            var extension = fileInfo.Extension;

            // Extensions are matched without regard to case, so ".ZIP" and ".zip" are handled
            // alike.
            if (extension.Equals(".zip", StringComparison.OrdinalIgnoreCase))
            {
                // Zip file of the entire firmware, this is the most common
                ParsedFirmware.Files        = ExtractFiles();
                // GetInstructions reads ParsedFirmware.Files, so the files must be extracted
                // first.
                ParsedFirmware.Instructions = GetInstructions();
            }
            else if (extension.Equals(".bfw", StringComparison.OrdinalIgnoreCase))
            {
                // If this is a Web page/database/EIDC+ update from its own folder, with no instructions

                // Web page and database updates have a single encapsulated file
                ParsedFirmware.Files = new()
                {
                    { fileInfo.Name, data }
                };

                // Create simulated instructions and the firmware version to update to
                ParsedFirmware.Instructions = CreateFirmwareInstructions(fileInfo.Name, version, false);
            }
            else if (extension.Equals(".der", StringComparison.OrdinalIgnoreCase))
            {
                // If this is a certs or a Plus firmware update from its own folder, with no instructions

                // Certificate file updates have a single encapsulated file
                ParsedFirmware.Files = new()
                {
                    { fileInfo.Name, data }
                };

                // Create simulated instructions and the firmware version to update to
                ParsedFirmware.Instructions = CreateFirmwareInstructions(fileInfo.Name, version, true);
                // Overwritten below by IsPlus(), which reads the instruction data set.
                ParsedFirmware.IsPlus       = true;
            }
            else
            {
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Unknown extension"),
                        (UnifiedLogger.JsonContent, extension)));

                ParsedFirmware.IsValid = false;
                // An unknown extension returns false directly. No exception is logged.
                return false;
            }

            // Populate the value of their properties
            ProcessFiles();

            ParsedFirmware.Version = GetFirmwareVersion();
            ParsedFirmware.IsPlus  = IsPlus();

            ParsedFirmware.Device  = ParsedFirmware.IsPlus
                                         ? "eidcplus"
                                         : "eidc";

            ParsedFirmware.IsValid = true;

            return true;
        }
        catch (Exception exception)
        {
            ParsedFirmware.IsValid = false;
            LogException(_logger, currentMethod, exception);

            return false;
        }
    }

    /// <summary>
    /// Reads and processes firmware data from a byte array.
    /// </summary>
    /// <param name="data">The firmware data in byte format.</param>
    /// <returns>True if the data is read successfully; otherwise, false.</returns>
    public bool ReadFirmwareData(byte[] data)
    {
        const string currentMethod = nameof(ReadFirmwareData);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        // Created before the try so that the catch always has an object to mark invalid. Filename
        // is never set on this path.
        ParsedFirmware = new ParsedFirmware();

        try
        {
            ArgumentNullException.ThrowIfNull(data, nameof(data));

            ParsedFirmware.RawData = data;
            ParsedFirmware.Hash    = HashData(data);
            ParsedFirmware.Files   = ExtractFiles();

            ParsedFirmware.Instructions = GetInstructions();

            // Populate the value of their properties
            ProcessFiles();

            ParsedFirmware.Version = GetFirmwareVersion();
            ParsedFirmware.IsPlus  = IsPlus();
            ParsedFirmware.Device  = ParsedFirmware.IsPlus
                                         ? "eidcplus"
                                         : "eidc";

            ParsedFirmware.IsValid = true;

            return true;
        }
        catch (Exception exception)
        {
            ParsedFirmware.IsValid = false;
            LogException(_logger, currentMethod, exception);

            return false;
        }
    }

    /// <summary>
    /// Converts the current state to a database record of firmware migration of the desired controller.
    /// </summary>
    /// <returns>A <see cref="FirmwareFile"/> object representing the current state.</returns>
    public FirmwareFile ToRecord()
    {
        if (!ParsedFirmware.IsValid)
        {
            // An invalid parse yields the placeholder record without reading any other field.
            return new FirmwareFile(true);
        }

        var firmware = new FirmwareFile
        {
            Filename   = ParsedFirmware.Filename,
            Version    = ParsedFirmware.Version,
            IsPlus     = ParsedFirmware.IsPlus,
            Data       = ParsedFirmware.RawData,
            Hash       = ParsedFirmware.Hash,
            IsBinary   = ParsedFirmware.Instructions.FirmwareUpdates.Count > 0,
            IsWeb      = ParsedFirmware.Instructions.WebUpdates.Count > 0,
            IsDatabase = ParsedFirmware.Instructions.DatabaseUpdates.Count > 0
        };

        firmware.GetFriendlyName();

        // Determine if the firmware version is the "latest" and most optimal for the device
        var currentVersion = new Version(firmware.IsPlus
                                             ? Global.CurrentPlusFWVersion
                                             : Global.Current32FWVersion);

        // Version ranks a missing build as lower than 0. Example: firmware "3.1.0" against a
        // current value of "3.1" counts as latest. A version that does not parse, such as the
        // unspecified text, is never latest.
        if (Version.TryParse(firmware.Version, out var latestVersion) && latestVersion >= currentVersion)
        {
            firmware.IsLatest = true;
        }

        return firmware;
    }

    /// <summary>
    /// Saves the certificate data to the local firmware folder using the specified filename and path.
    /// </summary>
    /// <param name="certificate">The certificate file record.</param>
    /// <param name="deleteOldFile">Set to true to delete the existing file if found in the same folder.</param>
    public void SaveToLocalFolder(CertificateFile certificate, bool deleteOldFile)
    {
        const string currentMethod = nameof(SaveToLocalFolder);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(certificate),
                    UnifiedLogger.Param1(deleteOldFile)));
        }

        // First make sure the folder exists
        if (string.IsNullOrEmpty(AppSettings.LocalFirmwareFolder))
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Local Firmware Folder not specified. Check application settings. Save aborted")));

            return;
        }

        // Construct the new path based on the existing path and filename
        var  existingFile = certificate.Filename;
        // Only the file name is kept, so the copy always lands directly in LocalFirmwareFolder
        // whatever folder the source was in.
        var  newFile      = Path.Join(AppSettings.LocalFirmwareFolder, Path.GetFileName(certificate.Filename));

        // If the file exists, clean it up first
        if (File.Exists(newFile))
        {
            File.Delete(newFile);
        }

        // Write the file to disk
        File.WriteAllBytes(newFile, certificate.Data);

        // If the file was saved in a different folder, remove the old file
        if (deleteOldFile && File.Exists(existingFile) &&
            !string.Equals(Path.GetFullPath(existingFile), Path.GetFullPath(newFile), StringComparison.OrdinalIgnoreCase))
        {
            File.Delete(existingFile);
        }
    }

    /// <summary>
    /// Saves the firmware data to the local firmware folder using the specified filename and path.
    /// </summary>
    /// <param name="firmware">The firmware file record.</param>
    /// <param name="deleteOldFile">Set to true to delete the existing file if found in the same folder.</param>
    public void SaveToLocalFolder(FirmwareFile firmware, bool deleteOldFile)
    {
        const string currentMethod = nameof(SaveToLocalFolder);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(firmware),
                    UnifiedLogger.Param1(deleteOldFile)));
        }

        // Ensure the parsed firmware is also the version specified? Otherwise data will be wrong
        if (!string.Equals(firmware.Version, ParsedFirmware.Version, StringComparison.OrdinalIgnoreCase))
        {
            if (firmware.Data.Length == 0)
            {
                ReadFirmwareFile(firmware.Filename, firmware.Version);
            }
            else
            {
                ReadFirmwareData(firmware.Data);
            }
        }

        if (!ParsedFirmware.IsValid)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Firmware file is invalid, save aborted")));

            return;
        }

        // First make sure the folder exists
        if (string.IsNullOrEmpty(AppSettings.LocalFirmwareFolder))
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Local Firmware Folder not specified. Check application settings. Save aborted")));

            return;
        }

        // Construct the new path based on the existing path and filename
        var existingFile = firmware.Filename;
        var newFile      = Path.Join(AppSettings.LocalFirmwareFolder, Path.GetFileName(firmware.Filename));

        // If the file exists, clean it up first
        if (File.Exists(newFile))
        {
            File.Delete(newFile);
        }

        // Write the file to disk
        File.WriteAllBytes(newFile, ParsedFirmware.RawData);

        // If the file was saved in a different folder, remove the old file
        if (deleteOldFile && File.Exists(existingFile) &&
            !string.Equals(Path.GetFullPath(existingFile), Path.GetFullPath(newFile), StringComparison.OrdinalIgnoreCase))
        {
            File.Delete(existingFile);
        }
    }

    #endregion

    #region Private Methods - Sending Firmware

    /// <summary>
    /// Sends firmware to the desired device by downloading each file one by one.
    /// </summary>
    /// <param name="firmware">The firmware file to be sent.</param>
    /// <param name="gizmo">The desired device.</param>
    /// <returns>True if successful; otherwise false.</returns>
    public async Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo)
    {
        const string currentMethod = nameof(SendFirmwareAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(firmware)));
        }

        var success            = true; // a part the package does not have is skipped, and the next one is still sent
        var loadDefaultConfig  = false;
        var reflashNeeded      = false;
        var refreshCertNeeded  = false;

        // Always check to ensure the download folder structure exists for storing local copies of downloaded files
        if (AppSettings.SaveDownloadFiles)
        {
            if (!Directory.Exists(_generalDownloadFolder))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "General download folder does not exist, creating: " + _generalDownloadFolder)));

                Directory.CreateDirectory(_generalDownloadFolder);
            }

            if (!Directory.Exists(_webDownloadFolder))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Web download folder does not exist, creating: " + _webDownloadFolder)));

                Directory.CreateDirectory(_webDownloadFolder);
            }

            if (!Directory.Exists(_databaseDownloadFolder))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Database download folder does not exist, creating: " + _databaseDownloadFolder)));

                Directory.CreateDirectory(_databaseDownloadFolder);
            }
        }

        try
        {
            ArgumentNullException.ThrowIfNull(firmware, nameof(firmware));

            await OnStatusUpdateAsync(currentMethod, DisplayStrings.StartedUpgrade);

            var deviceIsPlus = gizmo.IsPlus;

            // Ensure the MAUI app is providing the correct firmware for the reader kind
            if (firmware.IsPlus != deviceIsPlus)
            {
                var message = DisplayStrings.InvalidFirmwareVersionKind;
                await OnStatusUpdateAsync(currentMethod, message);

                // Caught below, recorded on the gizmo record and rethrown, so a kind mismatch
                // surfaces as an exception rather than a result.
                throw new Exception(message);
            }

            // If the firmware file has not been read, or the database does not have the file,
            // we can check to see if it needs to be re-read. 

            var reloadFirmware = false;

            // Certificates can be loaded multiple times, this allows the same object to be sent to multiple readers
            if (!firmware.IsCertificate)
            {
                // Test the firmware type is the same
                reloadFirmware = firmware.IsPlus == deviceIsPlus;

                // Test the version is the same
                reloadFirmware = reloadFirmware && firmware.Version == ParsedFirmware.Version;

                // Test the hash is the same
                if (!string.IsNullOrEmpty(firmware.Hash) && !string.IsNullOrEmpty(ParsedFirmware.Hash))
                {
                    reloadFirmware = reloadFirmware && firmware.Hash == ParsedFirmware.Hash;
                }
            }

            // Load/Re-load the firmware if needed
            if (!reloadFirmware)
            {
                ParsedFirmware = new ParsedFirmware();

                // Certificate records are always read from disk by filename, even when Data is
                // filled. Other records are parsed from Data when it is present.
                if (firmware.Data.Length != 0 && !firmware.IsCertificate)
                {
                    ReadFirmwareData(firmware.Data);
                }
                else
                {
                    // No version override is passed here, so a single-file .bfw or .der package
                    // gets the placeholder version, and GetFirmwareVersion reports it as
                    // unspecified.
                    ReadFirmwareFile(firmware.Filename);
                }

                if (!ParsedFirmware.IsValid)
                {
                    throw new InvalidDataException("Unable to read the firmware data");
                }
            }

            // Try sending web file updates
            var withResults = await SendWebFilesAsync(gizmo);

            if (!withResults.Skipped)
            {
                success = withResults.Success;
                if (withResults.IsUnauthorized)
                {
                    await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                    return new SendFileResults(false, withResults.IsUnauthorized);
                }
            }

            // Try sending database updates
            if (success)
            {
                withResults = await SendDatabaseFilesAsync(gizmo);

                if (!withResults.Skipped)
                {
                    success = withResults.Success;
                    if (withResults.IsUnauthorized)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                        return new SendFileResults(false, withResults.IsUnauthorized);
                    }

                    if (withResults.Success)
                    {
                        // A successful database load asks the caller to reload the default
                        // configuration.
                        loadDefaultConfig = true;
                    }
                }
            }

            // Send certificate updates last, in case the firmware (RFA) version downgrades
            if (success)
            {
                withResults = await SendCertificatesFileAsync(gizmo);

                if (!withResults.Skipped)
                {
                    success = withResults.Success;
                    if (withResults.IsUnauthorized)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                        return new SendFileResults(false, withResults.IsUnauthorized);
                    }

                    if (withResults.Success)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.WantRefresh);
                        refreshCertNeeded = true;
                    }
                }
            }

            // Send firmware updates
            if (success)
            {
                withResults = await SendFirmwareFilesAsync(gizmo);

                if (!withResults.Skipped)
                {
                    // If the firmware sending wasn't skipped, we definitely need a reflash
                    if (withResults.IsUnauthorized)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                        return new SendFileResults(false, withResults.IsUnauthorized);
                    }

                    if (withResults.Success)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.WantReflash);
                        loadDefaultConfig = true;
                        reflashNeeded     = true;
                    }
                }
            }

            // Default to the last return value
            success = withResults.Success;
        }
        catch (Exception exception)
        {
            // Set controller database record with the error
            gizmo.AddError(exception);

            LogException(_logger, currentMethod, gizmo, exception);
            throw;
        }
        finally
        {
            // MAUI can update the UI again from within this event
            if (success)
            {
                // Runs in finally, so the pause also applies to the early unauthorized returns
                // whenever success is still true at that point.
                await Task.Delay(1000);
            }
        }

        return new SendFileResults(success, reflashNeeded, loadDefaultConfig, refreshCertNeeded, false);
    }

    #endregion
    // //
    #region Public Methods

    /// <summary>
    /// Waits for the device to perform a hardware-level reboot.
    /// </summary>
    /// <param name="gizmo">The desired controller.</param>
    /// <returns>True if the reboot is successful; otherwise false.</returns>
    public async Task<bool> WaitForRebootAsync(Gizmo gizmo)
    {
        const string currentMethod = nameof(WaitForRebootAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Device, gizmo)));
        }

        // Some firmware revisions would return a failure status after the update. This checking process
        // takes over 22 seconds, so by the time we get done the firmware upgrade is already done.

        // Check every second for 30 seconds.  First wait an 30 seconds.

        var maxTryCount = 20;

        // Waits a fixed 30 seconds (30 one-second delays) before the first connection attempt.
        for (var index = 0; index < 30; index++)
        {
            await Task.Delay(1000);
        }

        // Now try for a few seconds for the communication to succeed.
        // RFA: throws System.IO.IOException and System.TimeoutException, period.
        // RFA: throws connection was forcibly closed by the remote host.

        var connected = false;
        var tryCount  = 1;

        // tryCount is tested before it is incremented, so at most maxTryCount (20) attempts are
        // made. For a non-Plus device each failed attempt costs the 4 s wait in ConnectAsync plus
        // a 1 s delay. The worst case is therefore about 30 + 20 × 5 = 130 seconds.
        while (!connected)
        {
            if (tryCount > maxTryCount)
            {
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Unable to establish a connection")));

                return false;
            }

            tryCount++;

            // Declared inside the loop, so each attempt gets a new TcpClient, which is disposed at
            // the end of that iteration.
            using var client = new TcpClient();

            try
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, $"Attempting connection {tryCount} of {maxTryCount}")));

                if (gizmo.IsPlus)
                {
                    // SendTimeout and ReceiveTimeout do not limit the synchronous Connect call. A
                    // Plus attempt lasts as long as the operating system's own connect timeout.
                    client.SendTimeout    = 500;
                    client.ReceiveTimeout = 500;
                    client.Connect(gizmo.IPAddress, 443);

                    // GetStream throws when the socket is not connected. Reaching this test
                    // therefore means Connect succeeded.
                    if (client.GetStream() is not null)
                    {
                        connected = true;
                    }
                }
                else
                {
                    // Set to a short interval
                    client.SendTimeout    = 500; 
                    client.ReceiveTimeout = 500;

                    connected = await ConnectAsync(client, gizmo.IPAddress, gizmo.IsPlus);
                }
            }
            catch (TimeoutException timeoutException)
            {
                gizmo.AddError(timeoutException);

                LogDebug(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, $"TimeoutException {tryCount} during polling"),
                        (UnifiedLogger.JsonContent, timeoutException.Message)));

                await Task.Delay(1000);
                await Task.Yield();
            }
            catch (SocketException socketException)
            {
                gizmo.AddError(socketException);

                LogDebug(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, $"SocketException {tryCount} during polling"),
                        (UnifiedLogger.JsonContent, socketException.Message)));

                await Task.Delay(1000);
                await Task.Yield();
            }
            catch (Exception exception)
            {
                gizmo.AddError(exception);
                LogException(_logger, currentMethod, gizmo, exception);

                return false;
            }
        }

        LogDebug(
            UnifiedLogger.Format(
                (UnifiedLogger.CurrentMethod, currentMethod),
                (UnifiedLogger.Message, "Connected"),
                (UnifiedLogger.JsonContent, connected)));

        return connected;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Connects to the device; throws a timeout exception if not connected within a specified interval.
    /// </summary>
    /// <param name="client">The client.</param>
    /// <param name="ipAddress">The device IP address.</param>
    /// <param name="isPlus">Indicates the target device is desired to be an EIDC+ device.</param>
    private async Task<bool> ConnectAsync(TcpClient client, string ipAddress, bool isPlus)
    {
        const string currentMethod = nameof(ConnectAsync);

        if (AppSettings.FullLogging)
        {
            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(ipAddress),
                    UnifiedLogger.Param1(isPlus)));
        }

        var connected  = false;
        var timeoutMs  = 4000; // Timeout in milliseconds
        // The non-Plus port. The Plus branch below switches to 443.
        var connectPort = 18777;

        if (isPlus)
        {
            connectPort = 443;
        }

        LogDebug(
            UnifiedLogger.Format(
                (UnifiedLogger.CurrentMethod, currentMethod),
                (UnifiedLogger.Message, $"Trying {ipAddress}:{connectPort} with timeout of {timeoutMs} ms")));

        // The callback only records the Connected state. The result is read after the fixed delay
        // below.
        client.BeginConnect(
            ipAddress,
            connectPort,
            r =>
            {
                try
                {
                    // Also sets Available to zero after connecting
                    connected = client.Connected;
                }
                catch
                {
                    connected = false;
                }
            },
            null); // State = null

        // Wait for either the connection timeout, or unsuccessful connection
        await Task.Delay(timeoutMs);

        // Timeout if the connection was not established in the desired interval
        if (!connected)
        {
            client.Close();
            // Throws instead of returning false so that the polling loop in WaitForRebootAsync
            // treats it like any other timeout and retries.
            throw new TimeoutException($"Connection timeout elapsed");
        }

        return connected;
    }

    /// <summary>
    /// Extracts all updatable files to memory.
    /// </summary>
    /// <returns>A dictionary of file paths and byte data if successful; otherwise null.</returns>
    private Dictionary<string, byte[]> ExtractFiles()
    {
        const string currentMethod = nameof(ExtractFiles);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var files = new Dictionary<string, byte[]>();

        try
        {
            // Open the zip file from the supplied byte array
            if (ParsedFirmware.RawData.Length == 0)
            {
                return files;
            }

            // An empty byte array returns an empty dictionary above, before the archive is opened.
            using var zipMemoryStream = new MemoryStream(ParsedFirmware.RawData);

            var zip            = new ZipArchive(zipMemoryStream);
            foreach (var entry in zip.Entries)
            {
                var data = GetBytes(entry.Open());
                if (data.Length == 0)
                {
                    // Zero-length entries, which include directory entries, are left out of Files.
                    continue;
                }

                // A duplicate entry name makes Add throw. Like any other failure here, it is
                // reported as an invalid archive.
                files.Add(entry.FullName, data);

                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, $"Extracting {entry.FullName}... {entry.Length} bytes")));
            }

            return files;
        }
        catch (Exception exception)
        {
            LogException(_logger, currentMethod, exception);
            throw new InvalidDataException("Invalid firmware archive, unable to extract", exception);
        }
    }

    /// <summary>
    /// Reads all bytes from the supplied stream, and returns them in byte array format.
    /// </summary>
    /// <param name="stream">The stream to read from.</param>
    /// <returns>Returns a byte array.</returns>
    private static byte[] GetBytes(Stream stream)
    {
        using var memoryStream = new MemoryStream();
        stream.CopyTo(memoryStream);

        return memoryStream.ToArray();
    }

    /// <summary>
    /// Retrieves an XML-based update data set from the provided firmware Files collection.
    /// </summary>
    /// <param name="files">A dictionary where the keys represent file names and the values are byte arrays containing 
    /// the file data. These files are expected to include XML content and other necessary firmware components.</param>
    /// <returns>An instance of <see cref="UpgradeFileDataSet"/> </returns>
    /// <exception cref="ArgumentNullException">Thrown when the file list is null or empty, or if no valid update data set is found.</exception>
    /// <exception cref="InvalidDataException">Thrown when the retrieved update data set is invalid or cannot be processed.</exception>
    private UpgradeFileDataSet GetInstructions()
    {
        const string currentMethod = nameof(GetInstructions);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var filename = string.Empty;
        var files    = ParsedFirmware.Files;

        try
        {
            if (files.Count == 0)
            {
                LogWarning(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "No files found in data set")));

                // An empty archive gives an empty data set rather than an exception. The later
                // steps then see no update records of any kind.
                return new();
            }

            // Get the XML file names
            var fileKeys = files.Keys.Where(k => k.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList();

            if (fileKeys.Count == 0 || fileKeys == null)
            {
                throw new ArgumentNullException(DisplayStrings.NoInstructions);
            }

            // Identify the first XML file with the word 'full' contained in the name
            var candidates = fileKeys
                .Where(x => x.Contains("_full", StringComparison.OrdinalIgnoreCase));

            // Not found? Identify the first XML file with the word 'with' contained in the name
            if (!candidates.Any())
            {
                candidates = fileKeys
                    .Where(x => x.Contains("_with", StringComparison.OrdinalIgnoreCase));
            }

            // Not found? Identify the first XML file with the word 'firmware' contained in the name
            if (!candidates.Any())
            {
                candidates = fileKeys
                    .Where(x => x.Contains("_firmware", StringComparison.OrdinalIgnoreCase));
            }

            // Make sure the file was found
            filename = candidates.FirstOrDefault() ?? "";

            // Not found? now just extract the very first XML file
            if (string.IsNullOrEmpty(filename))
            {
                filename = fileKeys.First();
            }

            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(DisplayStrings.NoInstructions);
            }

            // A zero-byte instruction file is rejected before parsing.
            if (files[filename].Length == 0)
            {
                throw new ArgumentNullException("Instruction file is a zero-byte file");
            }

            // Create the data set and read the XML based on the selected version
            var dataSet   = new UpgradeFileDataSet();
            var xmlString = Encoding.UTF8.GetString(files[filename]);
            // Strips the "d2p1:" prefix so prefixed element and attribute names are read as plain
            // names by ReadXml.
            xmlString = xmlString.Replace("d2p1:", string.Empty);

            dataSet.ReadXml(xmlString);

            return dataSet;
        }
        catch (Exception exception)
        {
            var debugKeys = Encoding.UTF32.GetString(files[filename]);

            LogException(_logger, currentMethod, debugKeys, exception);
            throw new InvalidDataException("Invalid instructions file, unable to parse", exception);
        }
    }

    /// <summary>
    /// Creates a instruction object based on a single file firmware format
    /// </summary>
    /// <param name="filename">The firmware filename.</param>
    /// <param name="version">The firmware version.</param>
    /// <param name="certificateFile">Set to true to create an instruction set for certificate files.</param>
    /// <returns>Returns a <see cref="UpgradeFileDataSet"/> object.</returns>
    private UpgradeFileDataSet CreateFirmwareInstructions(string filename, string version, bool certificateFile)
    {
        const string currentMethod = nameof(CreateFirmwareInstructions);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(filename),
                    UnifiedLogger.Param1(version)));
        }

        string xmlString;
        const string generation = "EIDC+";

        if (certificateFile)
        {
            const string nodeName = nameof(CertificateUpdate);

            // Builds a one-record data set for a single-file package. Generation is fixed, and the
            // MD5 attribute is a constant rather than the file's hash.
            xmlString =
                $"""
                 <?xml version="1.0" standalone="yes"?>
                 <UpgradeFileDataSet xmlns="http://tempuri.org/UpgradeFileDataSet.xsd">
                 	<{nodeName} UpdateFile="{filename}" Generation="{generation}" Version="{version}" MD5="0" xmlns:d2p1="http://tempuri.org/UpgradeFileDataSet.xsd" />
                 </UpgradeFileDataSet>
                 """;
        }
        else
        {
            const string nodeName = nameof(FirmwareUpdate);

            xmlString =
                $"""
                 <?xml version="1.0" standalone="yes"?>
                 <UpgradeFileDataSet xmlns="http://tempuri.org/UpgradeFileDataSet.xsd">
                 	<{nodeName} UpdateFile="{filename}" Generation="{generation}" Version="{version}" MD5="0" xmlns:d2p1="http://tempuri.org/UpgradeFileDataSet.xsd" />
                 </UpgradeFileDataSet>
                 """;
        }

        // Create the data set and read the XML based on the selected version
        var dataSet = new UpgradeFileDataSet();
        dataSet.ReadXml(xmlString);

        return dataSet;
    }

    /// <summary>
    /// Returns the firmware version from the first firmware update instruction.
    /// </summary>
    /// <returns>Returns the firmware version, or the unspecified text if no valid version is present.</returns>
    private string GetFirmwareVersion()
    {
        const string currentMethod = nameof(GetFirmwareVersion);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        if (ParsedFirmware.Instructions is null)
        {
            LogError(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Failed to extract firmware instructions")));

            throw new InvalidOperationException("Failed to extract firmware instructions, property null");
        }

        string? version = string.Empty;
        // Only the first firmware record supplies the version. A web-only or database-only package
        // reports the unspecified text.
        if (ParsedFirmware.Instructions.FirmwareUpdates.Count > 0)
        {
            version = ((UpdateRecord)ParsedFirmware.Instructions.FirmwareUpdates[0]).Version;
        }

        // Return only if there is a valid version in the file, otherwise return a string value
        if (!string.IsNullOrEmpty(version) && version != "99.99.99")
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Firmware version"),
                    (UnifiedLogger.JsonContent, version)));

            return version;
        }

        return DisplayStrings.Unspecified;
    }

    /// <summary>
    /// Gets a value indicating whether the firmware is EIDC+ or not.
    /// </summary>
    /// <returns>Returns true if the firmware is EIDC+.</returns>
    private bool IsPlus()
    {
        // Reads the flag from the instruction data set, not from the file extension.
        return ParsedFirmware.Instructions.IsPlus;
    }

    /// <summary>
    /// Processes all data files updates and splits them up into folders similar to what
    /// appears in the firmware ZIP file: web, db, firmware.
    /// </summary>
    private void ProcessFiles()
    {
        // Each step fills only its own set and returns early when its records are absent. A
        // missing file key throws out of the whole read.
        ProcessWebFiles();
        ProcessDatabaseUpdate();
        ProcessFirmwareUpdate();
        ProcessCertificateUpdate();
    }

    /// <summary>
    /// Processes all firmware web file updates, and stores an in-memory representation of the web file(s).
    /// </summary>
    private void ProcessWebFiles()
    {
        const string currentMethod = nameof(ProcessWebFiles);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        // Get the web update instructions
        if (ParsedFirmware.Instructions.WebUpdates.Count == 0 ||
            ParsedFirmware.Instructions.WebUpdates.FirstOrDefault() is null)
        {
            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "No web updates present")));

            return;
        }

        string errorMessage;
        var    fileKeys = ParsedFirmware.Files.Keys.ToList();

        var webSets = ParsedFirmware.Instructions.WebUpdates;

        // This can be an XML list, for the web and databases in MAUI, only handle 1 instruction per call
        var set = webSets.First();

        // Create the structure for easily uploading the file set
        ParsedFirmware.WebFiles = new(FileTypes.WebPage, set.Generation, set.Version, set.UpdateFolder, set.ReleasedWith);

        // Just one file
        if (!string.IsNullOrEmpty(set.UpdateFile))
        {
            ParsedFirmware.WebFiles.Files.Add(new(FileTypes.WebPage, set.UpdateFile, ParsedFirmware.Files[set.UpdateFile]));
            return;
        }

        // Search for web files in the subdirectory
        if (!string.IsNullOrEmpty(set.UpdateFolder))
        {
            var folder    = set.UpdateFolder;
            // Prefix match on the full entry key, ignoring case.
            var fileNames = fileKeys.Where(f => f.StartsWith(folder, StringComparison.OrdinalIgnoreCase)).ToList();

            if (fileNames.Count == 0)
            {
                errorMessage = $"Unable to find any web files in the \"{folder}\" folder.";
                LogError(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, errorMessage)));

                throw new FileNotFoundException(errorMessage);
            }

            // Go through each file in the update folder and add them to the download set
            foreach (var fileName in fileNames)
            {
                ParsedFirmware.WebFiles.Files.Add(new(FileTypes.WebPage, fileName, ParsedFirmware.Files[fileName]));
            }
        }
        else
        {
            errorMessage = "Unable to find UpdateFile or UpdateFolder attributes for the WebUpdate entry";

            LogError(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, errorMessage)));

            throw new MissingFieldException(errorMessage);
        }
    }

    /// <summary>
    /// Processes all database file updates and stores an in-memory representation of the database file(s).
    /// </summary>
    private void ProcessDatabaseUpdate()
    {
        const string currentMethod = nameof(ProcessDatabaseUpdate);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        // Get the database instructions
        if (ParsedFirmware.Instructions.DatabaseUpdates.Count == 0 ||
            ParsedFirmware.Instructions.DatabaseUpdates.FirstOrDefault() is null)
        {
            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "No database updates present")));

            return;
        }

        string errorMessage;
        var    fileKeys = ParsedFirmware.Files.Keys.ToList();

        var dataSets = ParsedFirmware.Instructions.DatabaseUpdates;

        // This can be an XML list, for the web and databases in MAUI, only handle 1 instruction per call
        var set = dataSets.First();

        // Create the structure for easily uploading the file set
        ParsedFirmware.DatabaseFiles = new(FileTypes.DatabaseFile, set.Generation, set.Version, set.UpdateFolder, set.ReleasedWith);

        // Just one file
        if (!string.IsNullOrEmpty(set.UpdateFile))
        {
            ParsedFirmware.DatabaseFiles.Files.Add(new(FileTypes.DatabaseFile, set.UpdateFile, ParsedFirmware.Files[set.UpdateFile]));
            return;
        }

        // Search for database files in the subdirectory
        if (!string.IsNullOrEmpty(set.UpdateFolder))
        {
            var folder    = set.UpdateFolder;
            var fileNames = fileKeys.Where(f => f.StartsWith(folder, StringComparison.OrdinalIgnoreCase)).ToList();

            if (fileNames.Count == 0)
            {
                errorMessage = $"Unable to find any database files in the \"{folder}\" folder.";
                LogError(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, errorMessage)));

                throw new FileNotFoundException(errorMessage);
            }

            // Starts at -1 so the first pass through the parts lands on index 0 for the first
            // segment. The extra increment on a match moves past the folder segment to the type
            // segment below it.
            var folderIndex = -1;

            // Handle each universal database, including the optional "attributes.cfg" file
            // which needs to be sent in addition to the SQLite file to be loaded correctly.
            // This information is not and will not be provided in the firmware data.
            foreach (var fileName in fileNames)
            {
                // The segment index is found only for the first file and then reused for every
                // other file, so all files under the folder must sit at the same depth.
                // UpdateFolder has to equal one whole path segment. Example: for
                // "db/Sites/attributes.cfg" with folder "db", the parts are [db, Sites,
                // attributes.cfg]. The loop stops with folderIndex 1, so "Sites" becomes the
                // database type and part 2 is tested for attributes.cfg. If no segment matches,
                // folderIndex ends at the part count and indexing past it throws.
                var folderParts = fileName.Split('/');

                // Try to find the database name programmatically
                if (folderIndex < 0)
                {
                    foreach (var part in folderParts)
                    {
                        folderIndex++;

                        if (string.Equals(part, folder, StringComparison.OrdinalIgnoreCase))
                        {
                            folderIndex++;
                            break;
                        }
                    }
                }
                // From here on, folder holds the type segment rather than UpdateFolder. The prefix
                // filter above has already been evaluated by ToList, so reassigning it does not
                // change fileNames.
                folder = folderParts[folderIndex];

                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Database folder"),
                        (UnifiedLogger.JsonContent, folder)));

                // Enum.Parse is case-sensitive and throws for a segment that names no
                // DatabaseTypes member. The exception propagates and makes the whole firmware read
                // fail.
                var databaseType = Enum.Parse<DatabaseTypes>(folder);
                // Every file needs at least one segment after the type segment. A file placed
                // directly in the type folder throws IndexOutOfRangeException here.
                var dbSubType    = string.Equals(folderParts[folderIndex + 1], "attributes.cfg", StringComparison.OrdinalIgnoreCase) 
                                       ? DatabaseSubType.ATTRIBUTES_FILE 
                                       : DatabaseSubType.DATABASE_FILE;

                ParsedFirmware.DatabaseFiles.Files.Add(new(FileTypes.DatabaseFile, databaseType, dbSubType, fileName, ParsedFirmware.Files[fileName]));
            }
        }
        else
        {
            errorMessage = "Unable to find UpdateFile or UpdateFolder attributes for the DatabaseUpdate entry";

            LogError(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, errorMessage)));

            throw new MissingFieldException(errorMessage);
        }
    }

    /// <summary>
    /// Processes all firmware update and stores an in-memory representation of the firmware file.
    /// </summary>
    private void ProcessFirmwareUpdate()
    {
        const string currentMethod = nameof(ProcessFirmwareUpdate);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        // Get the update instructions
        if (ParsedFirmware.Instructions.FirmwareUpdates.Count == 0 ||
            ParsedFirmware.Instructions.FirmwareUpdates.FirstOrDefault() is null)
        {
            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "No firmware updates present")));

            return;
        }

        var instructions = ParsedFirmware.Instructions.FirmwareUpdates;

        // This should only be one file, but create a plural handler just in case
        var set = instructions.First();

        ParsedFirmware.FirmwareFile         = new(FileTypes.Firmware, set.Generation, set.Version);
        // The firmware record must name an UpdateFile present in Files; there is no folder form
        // for firmware.
        ParsedFirmware.FirmwareFile.Files.Add(new(FileTypes.Firmware, set.UpdateFile, ParsedFirmware.Files[set.UpdateFile]));
    }

    /// <summary>
    /// Processes the certificate update and stores an in-memory representation of the certificate file.
    /// </summary>
    private void ProcessCertificateUpdate()
    {
        const string currentMethod = nameof(ProcessCertificateUpdate);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        // Get the update instructions
        if (ParsedFirmware.Instructions.CertificateUpdates.Count == 0 ||
            ParsedFirmware.Instructions.CertificateUpdates.FirstOrDefault() is null)
        {
            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "No certificate updates present")));

            return;
        }

        var instructions = ParsedFirmware.Instructions.CertificateUpdates;

        // This should only be one file, but create a plural handler just in case
        var set = instructions.First();

        ParsedFirmware.CertificateFiles = new(FileTypes.Certificate, set.Generation, set.Version);
        ParsedFirmware.CertificateFiles.Files.Add(new(FileTypes.Certificate, CertificateDownloadTypes.Cert,
            set.UpdateFile, ParsedFirmware.Files[set.UpdateFile]));
    }

    /// <summary>
    /// Sends web files to the desired device by downloading each file one by one.
    /// </summary>
    /// <param name="gizmo">The desired controller record.</param>
    /// <returns>Returns true if successful; otherwise false.</returns>
    private async Task<SendResults> SendWebFilesAsync(Gizmo gizmo)
    {
        const string currentMethod = nameof(SendWebFilesAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var isUnauthorized = false;

        // Optional, there may not be a web page in the web/firmware update
        if (ParsedFirmware.WebFiles is null)
        {
            return new();
        }

        var fileKind = ParsedFirmware.IsPlus
                           ? DisplayStrings.WebFile_Plus
                           : DisplayStrings.WebFile_32;
        try
        {
            var webFiles = ParsedFirmware.WebFiles;

            if (!webFiles.HasFiles)
            {
                return new();
            }

            var success = true;

            // Check to see if the firmware version is capable of allowing files to be sent
            if (!string.IsNullOrEmpty(webFiles.ReleasedWith) && !NeedsUpdate(webFiles.ReleasedWith, ParsedFirmware.Version))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Web Update not sent due to \"ReleasedWith\" value"),
                        (UnifiedLogger.JsonContent, webFiles.ReleasedWith)));

                success = false; // The status will be displayed from the last SendFileAsync method run
            }
            else
            {
                // Handle the entire folder set, all updates are sent as a collection from a single folder
                success &= await SendDownloadSetAsync(webFiles, fileKind, gizmo);
            }

            return new(success, isUnauthorized);
        }
        catch (Exception exception)
        {
            // Check for a successful response (e.g. no 401/Unauthorized)
            if (exception.Message.Contains("401"))
            {
                isUnauthorized = true;
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
            }
            else
            {
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
            }

            LogWarning(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, $"Exception sending {fileKind} to the device")));

            LogException(_logger, currentMethod, gizmo, exception);
            return new(false, isUnauthorized);
        }
    }

    /// <summary>
    /// Sends databases to the desired device by downloading each file one by one.
    /// </summary>
    /// <param name="gizmo">The desired controller record.</param>
    /// <returns>Returns true if successful; otherwise false.</returns>
    private async Task<SendResults> SendDatabaseFilesAsync(Gizmo gizmo)
    {
        const string currentMethod = nameof(SendDatabaseFilesAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var isUnauthorized = false;

        // Optional, databases can always be null if not included in the firmware source
        if (ParsedFirmware.DatabaseFiles is null)
        {
            return new();
        }

        var fileKind = ParsedFirmware.IsPlus
                           ? DisplayStrings.DatabaseFile_Plus
                           : DisplayStrings.DatabaseFile_32;
        try
        {
            var databaseFiles = ParsedFirmware.DatabaseFiles;

            if (!databaseFiles.HasFiles)
            {
                return new();
            }

            var success = true;

            // Check to see if the firmware version is capable of allowing files to be sent
            if (!string.IsNullOrEmpty(databaseFiles.ReleasedWith) && !NeedsUpdate(databaseFiles.ReleasedWith, ParsedFirmware.Version))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Database Update not sent due to \"ReleasedWith\" value"),
                        (UnifiedLogger.JsonContent, databaseFiles.ReleasedWith)));

                success = false; // The status will be displayed from the last SendFileAsync method run
            }
            else
            {
                // Handle the entire folder set, all updates are sent as a collection from a single folder
                success &= await SendDownloadSetAsync(databaseFiles, fileKind, gizmo);
            }

            return new(success, isUnauthorized);
        }
        catch (Exception exception)
        {
            // Check for a successful response (e.g. no 401/Unauthorized)
            if (exception.Message.Contains("401"))
            {
                isUnauthorized = true;
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
            }
            else
            {
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
            }

            LogWarning(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, $"Exception sending {fileKind} to the device")));

            LogException(_logger, currentMethod, gizmo, exception);
            return new(false, isUnauthorized);
        }
    }

    /// <summary>
    /// Sends firmware to the desired device by downloading each file one by one.
    /// </summary>
    /// <param name="gizmo">The desired controller record.</param>
    /// <returns>Returns true if successful; otherwise false.</returns>
    private async Task<SendResults> SendFirmwareFilesAsync(Gizmo gizmo)
    {
        const string currentMethod = nameof(SendFirmwareFilesAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var isUnauthorized = false;

        // Optional, firmware files can always be null if not included in the firmware source
        if (ParsedFirmware.FirmwareFile is null)
        {
            return new();
        }

        var success  = true;
        var fileKind = DisplayStrings.FirmwareImage;
        try
        {
            var firmwareFiles = ParsedFirmware.FirmwareFile;

            if (!firmwareFiles.HasFiles)
            {
                return new();
            }

            // Check to see if the firmware version is capable of allowing a firmware file to be sent
            if (!FirmwareIsValid(firmwareFiles.Version, gizmo))
            {
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.InvalidFirmwareVersion, firmwareFiles.Version), LogLevel.Warning);
                success = false;
            }
            else
            {
                success &= await SendDownloadSetAsync(firmwareFiles, fileKind, gizmo);

                // Set the new version on the database
                if (success)
                {
                    // The stored device version is what FirmwareIsValid compares against on the
                    // next send, so it is updated only after a fully successful upload.
                    gizmo.FirmwareVersion = firmwareFiles.Version;
                }
            }

            return new (success, isUnauthorized);
        }
        catch (Exception exception)
        {
            // Check for a successful response (e.g. no 401/Unauthorized)
            if (exception.Message.Contains("401"))
            {
                isUnauthorized = true;
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
            }
            else
            {
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
            }

            LogWarning(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, $"Exception sending {fileKind} to the device")));

            LogException(_logger, currentMethod, gizmo, exception);
            success = false;
        }

        return new(success, isUnauthorized);
    }

    /// <summary>
    /// Sends certificate to the desired device by downloading each file one by one.
    /// </summary>
    /// <param name="gizmo">The desired controller record.</param>
    /// <returns>Returns true if successful; otherwise false.</returns>
    private async Task<SendResults> SendCertificatesFileAsync(Gizmo gizmo)
    {
        const string currentMethod = nameof(SendCertificatesFileAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod)));
        }

        var isUnauthorized = false;

        // Optional, certificate files can always be null if not included in the firmware source
        if (ParsedFirmware.CertificateFiles is null)
        {
            return new();
        }

        var success  = true;
        var fileKind = DisplayStrings.Certificate;
        try
        {
            var certFiles = ParsedFirmware.CertificateFiles;

            if (!certFiles.HasFiles)
            {
                return new();
            }

            success &= await SendDownloadSetAsync(certFiles, fileKind, gizmo);

            return new(success, isUnauthorized);
        }
        catch (Exception exception)
        {
            // Check for a successful response (e.g. no 401/Unauthorized)
            if (exception.Message.Contains("401"))
            {
                isUnauthorized = true;
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
            }
            else
            {
                await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
            }

            LogWarning(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, $"Exception sending {fileKind} to the device")));

            LogException(_logger, currentMethod, gizmo, exception);
            success = false;
        }

        return new(success, isUnauthorized);
    }

    #endregion // //
    #region Private Methods - Support Methods

    /// <summary>
    /// Determines whether the firmware version to be sent is allowed for the device.
    /// Example, Firmware version 2.199.55: major=2, minor=199, revision=55.
    /// </summary>
    /// <param name="setVersion">The firmware version that wants to be sent to the device.</param>
    /// <param name="gizmo">The controller record.</param>
    /// <returns>False if the device meets the minimum version but the supplied version is below it; otherwise true.</returns>
    private bool FirmwareIsValid(string setVersion, Gizmo gizmo)
    {
        const string currentMethod = nameof(FirmwareIsValid);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(setVersion)));
        }

        try
        {
            // The min EIDC+ firmware is not being enforced
            if (ParsedFirmware.IsPlus)
            {
                return true;
            }

            var minimumFirmwareVersion = "2.223";

            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Existing version for controller"),
                    (UnifiedLogger.JsonContent, gizmo.FirmwareVersion)));

            LogDebug(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    (UnifiedLogger.Message, "Minimum version for controller"),
                    (UnifiedLogger.JsonContent, minimumFirmwareVersion)));

            // If the minimum version isn't set, just assume it's valid and proceed.
            if (string.IsNullOrEmpty(minimumFirmwareVersion))
            {
                LogDebug(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Minimum version not specified, proceeding without this check")));

                return true;
            }

            // If the firmware version is set to Managed, then we don't care about the minimum because we don't know what it is.
            if (string.Equals(gizmo.FirmwareVersion, DisplayStrings.Managed, StringComparison.OrdinalIgnoreCase))
            {
                LogInformation(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "If the version is set to \"Managed\" we are going to proceed with the firmware upgrade")));

                return true;
            }

            // Reject the update if the existing version meets the minimum version
            // but the supplied version is less than the minimum version
            var minVersion = new Version(minimumFirmwareVersion);
            var newVersion = new Version(setVersion);

            var fwUpgrade = !(new Version(gizmo.FirmwareVersion) >= minVersion && newVersion < minVersion);

            return fwUpgrade;
        }
        catch (Exception exception)
        {
            LogException(_logger, currentMethod, gizmo, exception);
            throw;
        }
    }
    /// <summary>
    /// Determines if a firmware update can be sent based on version comparison.
    /// </summary>
    /// <param name="releasedWith">The version to compare against.</param>
    /// <param name="compareVersion">The version to be compared.</param>
    /// <returns>True if the compared version is greater than or equal to released with, or either value is invalid; otherwise false.</returns>
    private static bool NeedsUpdate(string releasedWith, string compareVersion)
    {
        try
        {
            var upgradeVersion = new Version(compareVersion);

            // Returns true if the update version is not less than released with
            // Also compensates for null or invalid values, which is not
            // uncommon in manually generated firmware releases
            return upgradeVersion >= new Version(releasedWith);
        }
        catch
        {
        }

        // Reached when either string is empty, null or unparsable (for example, the Unspecified
        // text). The update is then allowed.
        return true;
    }

    /// <summary>
    /// Saves the firmware file to the desired location based on the selected options in the firmware file.
    /// </summary>
    /// <param name="fileName">The download file name.</param>
    /// <param name="fileType">The type of file being used to determine where to save it.</param>
    /// <param name="data">The binary data of the firmware file.</param>
    private static void WriteDownloadFile(string fileName, FileTypes fileType, byte[] data)
    {
        if (!AppSettings.SaveDownloadFiles)
        {
            return;
        }

        // The download folders are fixed once, when the type is first used. Later changes to
        // LocalFirmwareFolder do not move them.
        var folder = _generalDownloadFolder;

        // Database targets
        if (fileType == FileTypes.DatabaseFile)
        {
            folder = _databaseDownloadFolder;
        }
        else if (fileType == FileTypes.WebPage)
        {
            folder = _webDownloadFolder;
        }

        // Keep the local copy inside the selected download folder
        var basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder));
        var fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));

        // The resolved path must lie strictly inside the selected folder. A name such as
        // "../x.bin", or one resolving to the folder itself, is silently not written.
        if (!fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.Ordinal))
        {
            return;
        }

        // Subfolders named in fileName are not created here. Only the three base folders are
        // created, in SendFirmwareAsync.
        File.WriteAllBytes(fullPath, data);
    }

    /// <summary>
    /// Sends each file to the desired device. Processes the files in a queue of lists.
    /// Web files will be in a FIFO queue by individual files. Database will be queued
    /// by directories to maintain SQLite memory integrity when switching databases.
    /// </summary>
    /// <param name="downloadSet">A set including a file type and list of files.</param>
    /// <param name="fileKind">The kind of file for the set being sent.</param>
    /// <param name="gizmo">The desired controller record.</param>
    /// <returns>True if successful; otherwise false.</returns>
    private async Task<bool> SendDownloadSetAsync(DownloadSet downloadSet, string fileKind, Gizmo gizmo)
    {
        const string currentMethod = nameof(SendDownloadSetAsync);

        if (AppSettings.FullLogging)
        {
            LogInformation(
                UnifiedLogger.Format(
                    (UnifiedLogger.CurrentMethod, currentMethod),
                    UnifiedLogger.Param0(downloadSet),
                    UnifiedLogger.Param1(fileKind)));
        }

        // The set's kind is recognised from the display text passed in. Callers must pass
        // DisplayStrings.FirmwareImage or DisplayStrings.Certificate exactly for those kinds, or
        // the set is treated as web/database.
        var isFirmwareFile = fileKind == DisplayStrings.FirmwareImage;
        var isCertificate  = fileKind == DisplayStrings.Certificate;

        try
        {
            // Update the text for each kind of file being handled
            if (isFirmwareFile)
            {
                await OnStatusUpdateAsync(currentMethod, DisplayStrings.DownloadingBinary);
            }
            else if (isCertificate)
            {
                await OnStatusUpdateAsync(currentMethod, DisplayStrings.DownloadingCertificate);
            }
            else
            {
                await OnStatusUpdateAsync(currentMethod, DisplayStrings.PreppingFiles);
            }

            foreach (var file in downloadSet.Files)
            {
                // This will skip file storage and binary sending if the file has no data
                if (file.IsEmpty)
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.FileIsEmpty, fileKind, file.FileName));
                    continue;
                }

                // Compute a padded file byte array to be sent to the controller
                file.FileData = file.PrepareByteArray(ParsedFirmware.IsPlus);

                // Write the file to the downloads folder if desired
                WriteDownloadFile(file.FileName, file.FileType, file.FileData);

                // Make it available to the download engine
                LogDebug(
                    UnifiedLogger.Format(
                        (UnifiedLogger.CurrentMethod, currentMethod),
                        (UnifiedLogger.Message, "Enqueuing File"),
                        (UnifiedLogger.JsonContent, file)));

                // The queue belongs to the REST client and is shared across sets. Anything already
                // in it is sent together with this set.
                _client.DownloadQueue.Enqueue(file);
            }

            var success = true;
            var result  = false;

            // Connect to the device and download the files
            while (_client.DownloadQueue.Count > 0)
            {
                // Hide this message for binary
                if (!isFirmwareFile && !isCertificate)
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.SendingFileKind, fileKind));
                }

                // Upload one file in the download queue at a time
                result = await _client.SendFilesAsync(gizmo, gizmo.State);

                // Announce the firmware has been installed
                if (result & isFirmwareFile)
                {
                    await OnStatusUpdateAsync(currentMethod, DisplayStrings.BinarySuccessful);
                }

                success &= result;
            }

            return success;
        }
        catch (Exception exception)
        {
            LogException(_logger, currentMethod, gizmo, exception);
            // Only errors whose message contains "401" are rethrown, so that the calling
            // Send*Async method can report the device as unauthorized. Every other failure comes
            // back as false.
            if (exception.Message.Contains("401"))
            {
                throw;
            }

            return false;
        }
    }

    #endregion // //
}
