/*
 * Loads controller upgrade packages into a shared ParsedFirmware, turns them into storage records,
 * copies them into the local firmware folder and pushes them to a Gizmo. A zip package is
 * unpacked, and its chosen XML instruction file decides which entries become the web, database,
 * firmware or certificate download sets. A lone .bfw or .der file gets instructions generated for
 * it instead. ReadFirmwareFile or ReadFirmwareData must run before ToRecord, the save methods or
 * the send helpers, because all of them read ParsedFirmware. SendFirmwareAsync then sends the sets
 * in a fixed order through the REST client's queue, and WaitForRebootAsync polls the device over
 * TCP until it answers.
 */
using Common.Library;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.EventHandlers;
using RENLABEX.EntityLayer.Firmware;
using RENLABEX.EntityLayer.REST;
using RENLABEX.WebInterface.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace RENLABEX.WebInterface
{
    /// <summary>
    /// Every public read method replaces ParsedFirmware with a fresh instance, and every private
    /// Process and Send method reads it. One handler instance therefore holds one package at a
    /// time, and calls that run at the same time would see each other's package.
    /// </summary>
    public class FirmwareHandler : CommandBase, IFirmwareHandler
    {
        /// <summary>
        /// Static readonly, so the path is taken from Global.LocalFirmwareFolder once, when the
        /// type is first used. Later changes to that setting don't move these download folders.
        /// WriteDownloadFile writes here for every file type other than web and database.
        /// </summary>
        private static readonly string _generalDownloadFolder = Path.Join(Global.LocalFirmwareFolder, "Downloads");
        /// <summary>
        /// Subfolder for saved copies of web files; SendFirmwareAsync creates it when
        /// Global.SaveDownloadFiles is set.
        /// </summary>
        private static readonly string _webDownloadFolder = Path.Join(_generalDownloadFolder, "WebPages");
        /// <summary>
        /// Subfolder for saved copies of database files, created together with the other two
        /// folders.
        /// </summary>
        private static readonly string _databaseDownloadFolder = Path.Join(_generalDownloadFolder, "Database");

        private ILogger<FirmwareHandler> _logger;
        /// <summary>
        /// Supplies the DownloadQueue that SendDownloadSetAsync fills and the SendFilesAsync call
        /// that drains it. The queue lives on the client, not on this handler.
        /// </summary>
        private IDeviceRestClient _restClient;

        /// <summary>
        /// Contains the latest parsed firmware data
        /// </summary>
        public ParsedFirmware ParsedFirmware { get; set; }

        /// <summary>
        /// Event to report status updates in a form that may be displayed to the user
        /// </summary>
        public event StatusTextEventHandler StatusUpdateAsync;

        /// <summary>
        /// Logs the status, then awaits each subscribed handler in turn. The code walks the
        /// invocation list because invoking a multicast async delegate directly returns only the
        /// last handler's task, so earlier handlers would not be awaited. A handler that throws
        /// stops the remaining handlers, and the exception reaches the caller.
        /// </summary>
        private async Task OnStatusUpdateAsync(string currentMethod, string statusText, LogLevel level = LogLevel.Information)
        {
            _logger.Log(level, "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, statusText);
            if (StatusUpdateAsync != null)
            {
                var handlers = StatusUpdateAsync.GetInvocationList();   
                foreach (var target in handlers.Cast<StatusTextEventHandler>())
                {
                    await target(this, new StatusTextEventArgs(statusText));
                }
            }
            // Yields even when nobody is subscribed, so the caller always resumes asynchronously.
            await Task.Yield();
        }

        /// <summary>
        /// Hashes the given data
        /// </summary>
        /// <param name="data"> The data to be hashed. </param>
        /// <returns> The hash of the data. </returns>
        public string HashData(byte[] data)
        {
            // Computes MD5 over the whole byte array and renders it as 32 lowercase hex
            // characters. SendFirmwareAsync compares these strings with plain equality, so an
            // uppercase hash from elsewhere would not match.
            var hash = Convert.ToHexStringLower(MD5.HashData(data));
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", "HashData", "Generated hash is", hash);
            return hash;
        }

        /// <summary>
        /// Reads a certificate file and returns a CertificateFile object with its properties.
        /// </summary>
        /// <param name="filename"> The path to the certificate file. </param>
        /// <returns> A CertificateFile object containing the certificate's properties. </returns>
        public CertificateFile ReadCertificateFile(string filename)
        {
            const string currentMethod = "ReadCertificateFile";
            try
            {
                // Keeps the raw bytes separately from the loaded certificate, so the returned
                // CertificateFile carries the file exactly as read for SaveToLocalFolder to write
                // back.
                byte[] certificateBytes = File.ReadAllBytes(filename);
                // Parses the file a second time. A file that is not a certificate throws here and
                // ends in the wrapping InvalidOperationException below.
                X509Certificate2 cert = X509CertificateLoader.LoadCertificateFromFile(filename);

                // a simple validation check
                if (cert.Verify())
                {
                    // The results of Verify and of the chain build below only go to the log.
                    // Neither changes the returned object or raises an error, so a certificate
                    // that fails both checks is still returned.
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate is valid (simple check).");
                }
                else
                {
                    _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate validation failed (simple check).");
                }

                // More detailed validation, including revocation checking
                X509Chain chain = new()
                {
                    ChainPolicy =
                    {
                        RevocationMode = X509RevocationMode.Online,
                        VerificationFlags = X509VerificationFlags.NoFlag
                    }
                };

                // Build with online revocation may contact revocation endpoints over the network,
                // so it can be slow. When those endpoints can't be reached, the problem appears as
                // chain status entries rather than as an exception.
                if (chain.Build(cert))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate chain is valid.");
                }
                else
                {
                    _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate chain validation failed.");
                    // Each failing status produces two warnings: one for the status flag and one
                    // for its text.
                    foreach (X509ChainStatus chainStatus in chain.ChainStatus)
                    {
                        _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Status", chainStatus.Status);
                        _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Information", chainStatus.StatusInformation);
                    }
                }

                // NotBefore and NotAfter are formatted as year-month-day and hour:minute:second on
                // a 24-hour clock, so the strings sort in time order.
                CertificateFile certFile = new()
                {
                    FriendlyName = cert.FriendlyName,
                    IssuedTo = cert.Subject,
                    ValidFrom = cert.NotBefore.ToString("yyyy-MM-dd HH:mm:ss"),
                    ValidTo = cert.NotAfter.ToString("yyyy-MM-dd HH:mm:ss"),
                    SerialNumber = cert.SerialNumber,
                    Thumbprint = cert.Thumbprint,
                    Data = certificateBytes
                };
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate properties extracted successfully.");

                return certFile;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                // Any failure, including a missing file or unreadable data, is logged and rethrown
                // as InvalidOperationException, with the original exception kept as the inner one.
                throw new InvalidOperationException("Error reading or validating certificate: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads firmware data of a given file. If the path is missing, it will default to the
        /// locally configured firmware folder. If the firmware is a bfw file, then it
        /// verifies that this is for a plus device and places the version in as 99.99.99, but
        /// also sets isPlus to true. If the file is a zip, then it reads the update instructions
        /// to set all the necessary variables and is setup to potentially update all of the web files,
        /// firmware files, and databases.
        /// </summary>
        /// <param name="fileName"> The file for which to read data. </param>
        /// <returns> True if the path is acceptable and the process was successful, otherwise, false. </returns>
        public bool ReadFirmwareFile(string fileName)
        {
            // Passes an empty version, which the two-argument overload turns into the 99.99.99
            // placeholder.
            return ReadFirmwareFile(fileName, string.Empty);
        }

        /// <summary>
        /// Reads firmware data of a given file. If the path is missing, it will default to the
        /// locally configured firmware folder. If the firmware is a bfw file, then it
        /// verifies that this is for a plus device and places the version in as 99.99.99, but
        /// also sets isPlus to true. If the file is a zip, then it reads the update instructions
        /// to set all the necessary variables and is setup to potentially update all of the web files,
        /// firmware files, and databases.
        /// </summary>
        /// <param name="fileName"> The file for which to read data. </param>
        /// <returns> True if the path is acceptable and the process was successful, otherwise, false. </returns>
        public bool ReadFirmwareFile(string fileName, string version)
        {
            const string currentMethod = "ReadFirmwareFile";
            // GetFirmwareVersion later reports 99.99.99 as DisplayStrings.Unspecified. A
            // successful read without a real version therefore stores Unspecified in
            // ParsedFirmware.Version, not the placeholder.
            if (string.IsNullOrEmpty(version))
            {
                version = "99.99.99";
            }
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, fileName, version);
            }

            try
            {
                ArgumentNullException.ThrowIfNull(fileName, nameof(fileName));

                // ParsedFirmware is replaced here, so from this point a failure leaves a new,
                // invalid instance rather than the previous package.
                ParsedFirmware = new ParsedFirmware(fileName, version);

                string file = fileName;
                // A bare name such as fw.bfw, with no forward or back slash, is looked up in the
                // local firmware folder. Any name containing a separator is used as given, whether
                // relative or absolute.
                if (!fileName.Contains('/') && !fileName.Contains('\\'))
                {
                    file = Path.Join(Global.LocalFirmwareFolder, Path.GetFileName(fileName));
                }
                // A missing file throws FileNotFoundException, which the catch turns into IsValid
                // false and a false return.
                if (!File.Exists(file))
                {
                    _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "File does not exist", file);
                    throw new FileNotFoundException(file);
                }
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Reading firmware file", file);
                ParsedFirmware.Filename = Path.GetFileName(file);

                byte[] data = File.ReadAllBytes(file);
                // An empty file is rejected here. Throwing routes it to the catch, which logs the
                // error and returns false.
                if (data == null || data.Length == 0)
                {
                    ParsedFirmware.IsValid = false;
                    throw new NullReferenceException("No data received");
                }
                // RawData holds the whole file: ExtractFiles reads the zip from it, and
                // SaveToLocalFolder writes it back unchanged.
                ParsedFirmware.RawData = data;
                ParsedFirmware.Hash = HashData(data);

                // The extension comes from the name as passed in. It matches the resolved file,
                // because a bare name keeps its extension when joined to the folder. It is
                // compared case-insensitively, so FW.ZIP counts as a zip.
                FileInfo fileInfo = new(fileName);
                string ext = fileInfo.Extension;
                if (ext.Equals(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    // Zip packages are unpacked into a name-to-bytes map first, because
                    // GetInstructions searches those entry names for its XML file.
                    ParsedFirmware.Files = ExtractFiles();
                    ParsedFirmware.Instructions = GetInstructions();
                }
                else if (ext.Equals(".bfw", StringComparison.OrdinalIgnoreCase))
                {
                    // A .bfw file becomes a one-entry map keyed by its own name. The generated
                    // instructions use the same name, so ProcessFirmwareUpdate can find the bytes
                    // under that key.
                    ParsedFirmware.Files = new()
                    {
                        { fileInfo.Name, data }
                    };
                    ParsedFirmware.Instructions = CreateFirmwareInstructions(fileInfo.Name, version, false);
                }
                else if (ext.Equals(".der", StringComparison.OrdinalIgnoreCase))
                {
                    ParsedFirmware.Files = new()
                    {
                        { fileInfo.Name, data }
                    };
                    // A .der file gets certificate instructions instead of firmware instructions,
                    // so ProcessCertificateUpdate picks it up. Its version ends up unspecified
                    // because there is no firmware entry.
                    ParsedFirmware.Instructions = CreateFirmwareInstructions(fileInfo.Name, version, true);
                    // After ProcessFiles this value is overwritten with Instructions.IsPlus, so
                    // the generated certificate instructions decide the final flag.
                    ParsedFirmware.IsPlus = true;
                }
                else
                {
                    // Any other extension returns false without throwing. ParsedFirmware keeps the
                    // new instance with RawData and Hash filled in, but with no files or
                    // instructions.
                    _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Unknown extension", ext);
                    ParsedFirmware.IsValid = false;
                    return false;
                }

                // Must run after Files and Instructions are assigned, since each Process step
                // reads both to build its download set.
                ProcessFiles();

                // Version and kind are derived from the instructions only after processing
                // succeeds. If ProcessFiles throws, these lines are skipped and the catch marks
                // the package invalid.
                ParsedFirmware.Version = GetFirmwareVersion();
                ParsedFirmware.IsPlus = IsPlus();
                // The device string is eidcplus for plus packages and eidc otherwise.
                ParsedFirmware.Device = ParsedFirmware.IsPlus ? "eidcplus" : "eidc";
                ParsedFirmware.IsValid = true;
                return true;
            }
            catch (Exception ex)
            {
                // Every failure path ends here: the error is logged, IsValid is set to false and
                // false is returned. Callers must check the result or IsValid; no exception
                // reaches them.
                ParsedFirmware.IsValid = false;
                LogException(_logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads a byte array of firmware data. This method parses the data to ensure it follows
        /// the appropriate instructions and parses each file from that. It then sorts the list
        /// into appropriate categories.
        /// </summary>
        /// <param name="data"> A byte array containing firmware data. </param>
        /// <returns> True if the data was parsed successfully, otherwise false. </returns>
        public bool ReadFirmwareData(byte[] data)
        {
            const string currentMethod = "ReadFirmwareData";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            // Replaced before the try, so even null input leaves a new, invalid ParsedFirmware
            // rather than the previous package.
            ParsedFirmware = new ParsedFirmware();

            try
            {
                ArgumentNullException.ThrowIfNull(data, nameof(data));

                ParsedFirmware.RawData = data;
                ParsedFirmware.Hash = HashData(data);

                // The bytes are always treated as a zip archive. Data that is not a zip throws
                // inside ExtractFiles, and this method returns false. A single .bfw or .der file
                // can only be read through ReadFirmwareFile.
                ParsedFirmware.Files = ExtractFiles();

                ParsedFirmware.Instructions = GetInstructions();
                // Uses the same order as ReadFirmwareFile: instructions first, then processing,
                // then version and kind.
                ProcessFiles();

                ParsedFirmware.Version = GetFirmwareVersion();
                ParsedFirmware.IsPlus = IsPlus();
                ParsedFirmware.Device = ParsedFirmware.IsPlus ? "eidcplus" : "eidc";
                ParsedFirmware.IsValid = true;
                return true;
            }
            catch (Exception ex)
            {
                ParsedFirmware.IsValid = false;
                LogException(_logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// Converts the parsed firmware data into a firmware file record to represent the object
        /// for storage purposes.
        /// </summary>
        /// <returns> A copy of the parsed firmware data as a firmware file entry. </returns>
        public FirmwareFile ToRecord()
        {
            // An invalid or failed parse yields an empty FirmwareFile instead of an exception, so
            // callers need to check the record's contents.
            if (!ParsedFirmware.IsValid)
            {
                return new();
            }

            // The three kind flags come from whether the instructions list any firmware, web or
            // database entries. A package containing several kinds sets several flags.
            FirmwareFile firmware = new()
            {
                Filename = ParsedFirmware.Filename,
                Version = ParsedFirmware.Version,
                IsPlus = ParsedFirmware.IsPlus,
                Data = ParsedFirmware.RawData,
                Hash = ParsedFirmware.Hash,
                IsBinary = ParsedFirmware.Instructions.FirmwareUpdates.Count > 0,
                IsWeb = ParsedFirmware.Instructions.WebUpdates.Count > 0,
                IsDatabase = ParsedFirmware.Instructions.DatabaseUpdates.Count > 0
            };
            firmware.GetFriendlyName();

            // Version comparison works part by part as numbers. For example, 3.10.2 against a
            // current 3.9.0 compares 10 with 9, so IsLatest is set. The current version used
            // depends on IsPlus. A record version that doesn't parse leaves IsLatest unset.
            if (Version.TryParse(firmware.Version, out var firmwareVersion) && firmwareVersion >= new Version(firmware.IsPlus ? Global.CurrentPlusFWVersion : Global.Current32FWVersion))
            {
                firmware.IsLatest = true;
            }
            return firmware;
        }

        /// <summary>
        /// Saves the firmware file to the default repository location. it must be a valid firmware
        /// file and kind or it will fail and return without action. If the file exists at that
        /// location, it will delete it first.
        /// </summary>
        /// <param name="deleteOldFile"> Indicates whether or not the previous file should be deleted. Only necessary if the name or location
        /// changes. </param>
        public void SaveToLocalFolder(CertificateFile certificate, bool deleteOldFile)
        {
            const string currentMethod = "SaveToLocalFolder";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, certificate, deleteOldFile);
            }

            // Without a configured folder the save only logs and returns; nothing is written or
            // deleted.
            if (string.IsNullOrEmpty(Global.LocalFirmwareFolder))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Local Firmware Folder not specified. Check application settings. Save aborted");
                return;
            }

            // previousFile is the path as stored on the certificate. updateFile keeps only its
            // file name and places it in the local firmware folder.
            string previousFile = certificate.Filename;
            string updateFile = Path.Join(Global.LocalFirmwareFolder, Path.GetFileName(certificate.Filename));

            if (File.Exists(updateFile))
            {
                File.Delete(updateFile);
            }
            // Writes the certificate's own Data bytes unchanged.
            File.WriteAllBytes(updateFile, certificate.Data);
            // The old file is removed only when deletion was requested, the file exists and its
            // full path differs from the target, compared case-insensitively. Without the path
            // check, saving a file that already sits in the local folder would delete the copy
            // just written.
            if (deleteOldFile && File.Exists(previousFile) &&
                !string.Equals(Path.GetFullPath(previousFile), Path.GetFullPath(updateFile), StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(previousFile);
            }
        }

        /// <summary>
        /// Saves the firmware file to the default repository location. it must be a valid firmware
        /// file and kind or it will fail and return without action. If the file exists at that
        /// location, it will delete it first.
        /// </summary>
        /// <param name="firmware"> The firmware file being saved to the local repository. </param>
        /// <param name="deleteOldFile"> Indicates whether or not the previous file should be deleted. Only necessary if the name or location
        /// changes. </param>
        public void SaveToLocalFolder(FirmwareFile firmware, bool deleteOldFile)
        {
            const string currentMethod = "SaveToLocalFolder";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, firmware, deleteOldFile);
            }

            // ParsedFirmware is reused when its version matches the record's, ignoring case.
            // Otherwise the record is parsed again: from its file when Data is empty, and from its
            // bytes otherwise.
            if (!string.Equals(firmware.Version, ParsedFirmware.Version, StringComparison.OrdinalIgnoreCase))
            {
                if (firmware.Data.Length == 0)
                {
                    // Passes the record's version on, so a .bfw file keeps that version in its
                    // generated instructions.
                    ReadFirmwareFile(firmware.Filename, firmware.Version);
                }
                else
                {
                    ReadFirmwareData(firmware.Data);
                }
            }

            // The save stops here if the re-parse failed, or if the package already held was
            // marked invalid.
            if (!ParsedFirmware.IsValid)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Firmware file is invalid, save aborted");
                return;
            }

            if (string.IsNullOrEmpty(Global.LocalFirmwareFolder))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Local Firmware Folder not specified. Check application settings. Save aborted");
                return;
            }

            string previousFile = firmware.Filename;
            // Only the record's file name is used. The bytes written come from
            // ParsedFirmware.RawData, not from the record's Data.
            string updateFile = Path.Join(Global.LocalFirmwareFolder, Path.GetFileName(firmware.Filename));

            if (File.Exists(updateFile))
            {
                File.Delete(updateFile);
            }
            File.WriteAllBytes(updateFile, ParsedFirmware.RawData);
            // Follows the same rule as the certificate overload: an old file in another location
            // is deleted only when deleteOldFile is set.
            if (deleteOldFile && File.Exists(previousFile) &&
                !string.Equals(Path.GetFullPath(previousFile), Path.GetFullPath(updateFile), StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(previousFile);
            }
        }

        /// <summary>
        /// Send the currently held firmware file to the provided controller, if it's for that
        /// model. If success, it also marks the reboot needed bit.
        /// </summary>
        /// <param name="gizmo"> The targeted gizmo to receive the firmware update. </param>
        /// <returns> The results of the send process. </returns>
        public async Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo)
        {
            const string currentMethod = "SendFirmwareAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, firmware);
            }

            bool success = true;
            bool loadDefaultConfig = false;
            bool reflashNeeded = false;
            bool refreshCertNeeded = false;

            // Download folders are created up front because WriteDownloadFile writes into them
            // without creating them. It runs for every file prepared during the sends below.
            if (Global.SaveDownloadFiles)
            {
                if (!Directory.Exists(_generalDownloadFolder))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "General download folder does not exist, creating: " + _generalDownloadFolder);
                    Directory.CreateDirectory(_generalDownloadFolder);
                }
                if (!Directory.Exists(_webDownloadFolder))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Web download folder does not exist, creating: " + _webDownloadFolder);
                    Directory.CreateDirectory(_webDownloadFolder);
                }
                if (!Directory.Exists(_databaseDownloadFolder))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Database download folder does not exist, creating: " + _databaseDownloadFolder);
                    Directory.CreateDirectory(_databaseDownloadFolder);
                }
            }

            try
            {
                // A null firmware record throws inside the try, so it is logged and rethrown like
                // any other failure.
                ArgumentNullException.ThrowIfNull(firmware, nameof(firmware));

                await OnStatusUpdateAsync(currentMethod, DisplayStrings.StartedUpgrade);

                bool isPlusModel = gizmo.IsPlus;
                // A record whose plus flag differs from the device's is refused before anything is
                // sent. The status text is raised first, so the user sees the reason before the
                // exception follows.
                if (firmware.IsPlus != isPlusModel)
                {
                    string message1 = DisplayStrings.InvalidFirmwareVersionKind;
                    await OnStatusUpdateAsync(currentMethod, message1);
                    throw new Exception(message1);
                }

                // Certificates are always parsed again. For other records, the held package is
                // reused only when plus flag and version match, and the hashes also match when
                // both are present. If either hash is empty, the version alone decides.
                bool alreadyParsed = false;
                if (!firmware.IsCertificate)
                {
                    alreadyParsed = firmware.IsPlus == isPlusModel;
                    alreadyParsed &= firmware.Version == ParsedFirmware.Version;
                    if (!string.IsNullOrEmpty(firmware.Hash) && !string.IsNullOrEmpty(ParsedFirmware.Hash))
                    {
                        alreadyParsed &= firmware.Hash == ParsedFirmware.Hash;
                    }
                }

                if (!alreadyParsed)
                {
                    ParsedFirmware = new ParsedFirmware();
                    // Bytes are parsed only for non-certificate records that carry data.
                    // Certificates and records without data are read from Filename, because
                    // ReadFirmwareData treats everything as a zip while ReadFirmwareFile handles
                    // .der by extension. No version is passed here, so a .bfw read this way gets
                    // the 99.99.99 placeholder.
                    if (firmware.Data.Length != 0 && !firmware.IsCertificate)
                    {
                        ReadFirmwareData(firmware.Data);
                    }
                    else
                    {
                        ReadFirmwareFile(firmware.Filename);
                    }

                    // Both read methods report failure through IsValid rather than exceptions, so
                    // this check is what stops a package that could not be read from being sent.
                    if (!ParsedFirmware.IsValid)
                    {
                        throw new InvalidDataException("Unable to read the firmware data");
                    }
                }

                // Sets are sent in the order web, database, certificate, firmware. Each step runs
                // only while every earlier step that was not skipped succeeded. An unauthorized
                // result at any step returns immediately, so later sets are not attempted with
                // rejected credentials.
                var sendResults = await SendWebFilesAsync(gizmo);
                if (!sendResults.Skipped)
                {
                    success = sendResults.Success;
                    if (sendResults.IsUnauthorized)
                    {
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                        return new(false, sendResults.IsUnauthorized);
                    }
                }

                if (success)
                {
                    sendResults = await SendDatabaseFilesAsync(gizmo);
                    if (!sendResults.Skipped)
                    {
                        success = sendResults.Success;
                        if (sendResults.IsUnauthorized)
                        {
                            await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                            return new(false, sendResults.IsUnauthorized);
                        }

                        // A successful database send asks the caller to load the default
                        // configuration.
                        if (sendResults.Success)
                        {
                            loadDefaultConfig = true;
                        }
                    }
                }

                if (success)
                {
                    sendResults = await SendCertificatesFileAsync(gizmo);
                    if (!sendResults.Skipped)
                    {
                        success = sendResults.Success;
                        if (sendResults.IsUnauthorized)
                        {
                            await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                            return new(false, sendResults.IsUnauthorized);
                        }

                        // A successful certificate send raises the refresh prompt and sets the
                        // certificate refresh flag.
                        if (sendResults.Success)
                        {
                            await OnStatusUpdateAsync(currentMethod, DisplayStrings.WantRefresh);
                            refreshCertNeeded = true;
                        }
                    }
                }

                if (success)
                {
                    sendResults = await SendFirmwareFilesAsync(gizmo);
                    if (!sendResults.Skipped)
                    {
                        // Unlike the earlier steps, this step does not update success inside the
                        // block; success is taken from this result just after it.
                        if (sendResults.IsUnauthorized)
                        {
                            await OnStatusUpdateAsync(currentMethod, DisplayStrings.UnauthorizedDeviceCredentials);
                            return new(false, sendResults.IsUnauthorized);
                        }

                        // A successful firmware send asks for both a reflash and a default
                        // configuration load.
                        if (sendResults.Success)
                        {
                            await OnStatusUpdateAsync(currentMethod, DisplayStrings.WantReflash);
                            loadDefaultConfig = true;
                            reflashNeeded = true;
                        }
                    }
                }

                // The overall outcome is whatever the last step that ran returned. If an earlier
                // step failed, no later step ran, so this repeats that failure.
                success = sendResults.Success;
            }
            catch (Exception ex)
            {
                // Failures are logged together with the device and rethrown. Unlike the read
                // methods, this method reports errors as exceptions.
                LogException(_logger, currentMethod, gizmo, ex);
                throw;
            }
            finally
            {
                // The one-second pause runs whenever success is still true. That includes an
                // exception thrown before any step set success to false.
                if (success)
                {
                    await Task.Delay(1000);
                }
            }
            return new(success, reflashNeeded, loadDefaultConfig, refreshCertNeeded);
        }

        /// <summary>
        /// Waits until the device reboots and responds properly.
        /// </summary>
        /// <returns> True if the process was successful, otherwise, false. </returns>
        public async Task<bool> WaitForRebootAsync(Gizmo gizmo)
        {
            const string currentMethod = "WaitForRebootAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅳{Device}🅳", currentMethod, gizmo);
            }

            // The device gets a fixed 30-second grace period, made of thirty one-second delays,
            // before the first connection attempt.
            int maxTryCount = 20;
            for (int i = 0; i < 30; i++)
            {
                await Task.Delay(1000);
            }
            bool connected = false;
            // tryCount starts at 1 and is checked before it is incremented. Attempts therefore run
            // while it is 1 through 20, and the 21st check gives up and returns false.
            int tryCount = 1;
            while (!connected)
            {
                if (tryCount > maxTryCount)
                {
                    _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to establish a connection");
                    return false;
                }
                tryCount++;

                // A new TcpClient is created for each attempt. The finally block closes it on
                // every path, including continue and return.
                TcpClient client = new();
                try
                {
                    {
                        try
                        {
                            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Attempting connection {tryCount} of {maxTryCount}");
                            // Plus devices are probed with a blocking Connect to port 443. A
                            // refused or unreachable port throws SocketException, which the
                            // handler below turns into a one-second pause and another attempt.
                            if (gizmo.IsPlus)
                            {
                                client.SendTimeout = 500;
                                client.ReceiveTimeout = 500;
                                client.Connect(gizmo.IPAddress, 443);
                                if (client.GetStream() != null)
                                {
                                    connected = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                client.SendTimeout = 500;
                                client.ReceiveTimeout = 500;
                                // Other devices go through ConnectAsync, which always waits its
                                // full four seconds and throws TimeoutException when not
                                // connected. Each failed attempt here therefore costs about five
                                // seconds, counting the delay in the handler.
                                connected = await ConnectAsync(client, gizmo.IPAddress, gizmo.IsPlus);
                                // When connected, continue returns to the loop test, which then
                                // ends the loop.
                                if (connected)
                                {
                                    continue;
                                }
                            }
                        }
                        catch (Exception ex) when (ex is TimeoutException or SocketException)
                        {
                            // Only timeouts and socket errors are retried; any other exception
                            // ends the wait with false at once.
                            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, $"TimeoutException {tryCount} during polling", ex.Message);
                            await Task.Delay(1000);
                            await Task.Yield();
                            continue;
                        }
                        catch (Exception ex)
                        {
                            LogException(_logger, currentMethod, gizmo, ex);
                            return false;
                        }
                    }
                }
                finally
                {
                    // The client is closed even after a successful probe. The check only proves
                    // that the port accepts a connection, and callers receive just the boolean.
                    client.Close();
                }
            }
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Connected", connected);
            return connected;
        }

        /// <summary>
        /// Starts the connect with the callback-based BeginConnect and then waits a fixed timeout,
        /// whether or not the connect finished early. The callback only records client.Connected,
        /// and the captured variable is read after the delay. The method returns true or, after
        /// closing the client, throws TimeoutException; it never returns false.
        /// </summary>
        private async Task<bool> ConnectAsync(TcpClient client, string ipAddress, bool isPlus)
        {
            const string currentMethod = "ConnectAsync";

            if (Global.FullLogging)
            {
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, ipAddress, isPlus);
            }

            bool connected = false;
            int timeout = 4000;
            // Uses port 443 for plus devices and 18777 otherwise. WaitForRebootAsync only reaches
            // this call for devices that are not plus.
            int tcpPort = isPlus ? 443 : 18777;
            _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Trying {ipAddress}:{tcpPort} with timeout of {timeout} ms");
            client.BeginConnect(ipAddress, tcpPort, (r) =>
            {
                try
                {
                    // Reading Connected inside a try keeps an exception on a closed or failed
                    // socket from escaping the callback; it simply counts as not connected.
                    connected = client.Connected;
                }
                catch
                {
                    connected = false;
                }
            }, null);
            // Always waits the full 4000 ms, so even a quick connect costs the whole timeout.
            await Task.Delay(timeout);
            if (!connected)
            {
                client.Close();
                throw new TimeoutException("Connection timeout elapsed");
            }
            return connected;
        }

        /// <summary>
        /// Unpacks ParsedFirmware.RawData as a zip into a map from each entry's full name, folders
        /// included, to its bytes. Zero-length entries, such as folder entries, are left out.
        /// Duplicate entry names make Add throw, and data that isn't a zip throws from the
        /// ZipArchive constructor. Both cases are logged and rethrown.
        /// </summary>
        private Dictionary<string, byte[]> ExtractFiles()
        {
            const string currentMethod = "ExtractFiles";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            Dictionary<string, byte[]> fileList = new();

            try
            {
                // Empty raw data returns an empty map rather than failing; GetInstructions then
                // returns empty instructions for it.
                if (ParsedFirmware.RawData.Length == 0)
                {
                    return fileList;
                }

                using MemoryStream ms = new(ParsedFirmware.RawData);
                ZipArchive firmwareFile = new(ms);
                foreach (var firmwareCompressedFile in firmwareFile.Entries)
                {
                    byte[] file = GetBytes(firmwareCompressedFile.Open());
                    if (file.Length != 0)
                    {
                        // Keys keep the archive's entry paths, such as web/css/site.css. The
                        // Process methods match these by prefix and split them on '/'.
                        fileList.Add(firmwareCompressedFile.FullName, file);
                        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Extracting {firmwareCompressedFile.FullName}... {firmwareCompressedFile.Length} bytes");
                    }
                }

                return fileList;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                throw;
            }
        }

        /// <summary>
        /// Copies the stream to its end into a new array. The caller owns the stream; this method
        /// does not dispose it.
        /// </summary>
        private static byte[] GetBytes(Stream stream)
        {
            using MemoryStream ms = new();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Picks one XML entry as the instruction file. It prefers a name containing _full, then
        /// _with, then _firmware, and otherwise takes the first XML name in the map's order. For
        /// example, with a_firmware.xml and b_full.xml present, b_full.xml wins even though it
        /// comes second. Any failure, including no XML or content that won't parse, is logged with
        /// the chosen file's text and rethrown as InvalidDataException.
        /// </summary>
        private UpgradeFileDataSet GetInstructions()
        {
            const string currentMethod = "GetInstructions";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            // Enumerate the xml setting instructions first
            string filename = string.Empty;

            Dictionary<string, byte[]> fileList = ParsedFirmware.Files;
            try
            {
                // An empty file map gives an empty instruction set instead of an exception.
                if (fileList.Count == 0)
                {
                    _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No files found in data set");
                    return new();
                }

                // Only names ending in .xml count, ignoring case, wherever they sit in the
                // archive.
                var xmlFiles = fileList.Keys.Where(k => k.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList();
                if (xmlFiles.Count == 0 || xmlFiles == null)
                {
                    throw new ArgumentNullException(DisplayStrings.NoInstructions);
                }

                filename = xmlFiles.Where(x => x.Contains("_full", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() ?? "";
                if (string.IsNullOrEmpty(filename))
                {
                    filename = xmlFiles.Where(x => x.Contains("_with", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() ?? "";
                }
                if (string.IsNullOrEmpty(filename))
                {
                    filename = xmlFiles.Where(x => x.Contains("_firmware", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() ?? "";
                }
                if (string.IsNullOrEmpty(filename))
                {
                    filename = xmlFiles.First();
                }
                if (string.IsNullOrEmpty(filename))
                {
                    throw new ArgumentNullException(DisplayStrings.NoInstructions);
                }

                if (fileList[filename].Length == 0)
                {
                    throw new ArgumentNullException("Instruction file is a zero-byte file");
                }

                UpgradeFileDataSet instructions = new();
                string ufd = Encoding.UTF8.GetString(fileList[filename]);
                // The d2p1: namespace prefix is stripped from the text before parsing, so prefixed
                // elements and attributes are read under their bare names.
                ufd = ufd.Replace("d2p1:", string.Empty);
                instructions.ReadXml(ufd);
                return instructions;
            }
            catch (Exception ex)
            {
                // The logged content is the selected instruction file's text when a file was
                // chosen and is present in the map; otherwise it is empty.
                string content = fileList != null && fileList.TryGetValue(filename, out var instructionBytes) ? Encoding.UTF8.GetString(instructionBytes) : string.Empty;
                LogException(_logger, currentMethod, content, ex);
                throw new InvalidDataException("Invalid instructions file, unable to parse", ex);
            }
        }

        /// <summary>
        /// Builds instructions for a single loose file by filling a fixed XML template with the
        /// file name and version, then parsing it the same way as a package's instruction file. The
        /// certificate flag selects a CertificateUpdate element, otherwise a FirmwareUpdate
        /// element. Both carry Generation EIDC+ and an MD5 of 0.
        /// </summary>
        private UpgradeFileDataSet CreateFirmwareInstructions(string filename, string version, bool certificateFile)
        {
            const string currentMethod = "CreateFirmwareInstructions";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, filename, version);
            }

            string ufd;
            if (certificateFile)
            {
                ufd = $"""
                    <?xml version="1.0" standalone="yes"?>
                    <UpgradeFileDataSet xmlns="http://tempuri.org/UpgradeFileDataSet.xsd">
                    	<CertificateUpdate UpdateFile="{filename}" Generation="EIDC+" Version="{version}" MD5="0" xmlns:d2p1="http://tempuri.org/UpgradeFileDataSet.xsd" />
                    </UpgradeFileDataSet>
                    """;
            }
            else
            {
                ufd = $"""
                    <?xml version="1.0" standalone="yes"?>
                    <UpgradeFileDataSet xmlns="http://tempuri.org/UpgradeFileDataSet.xsd">
                    	<FirmwareUpdate UpdateFile="{filename}" Generation="EIDC+" Version="{version}" MD5="0" xmlns:d2p1="http://tempuri.org/UpgradeFileDataSet.xsd" />
                    </UpgradeFileDataSet>
                    """;
            }
            UpgradeFileDataSet instructions = new();
            // The template declares the d2p1 namespace but uses no d2p1: prefixes, so it is parsed
            // without the stripping GetInstructions does.
            instructions.ReadXml(ufd);
            return instructions;
        }

        /// <summary>
        /// Reports the version of the first firmware entry. With no firmware entry, an empty
        /// version or the 99.99.99 placeholder, it returns DisplayStrings.Unspecified. For example,
        /// a .bfw read with version 2.300 reports 2.300, while a web-only or certificate-only
        /// package reports Unspecified.
        /// </summary>
        private string GetFirmwareVersion()
        {
            const string currentMethod = "GetFirmwareVersion";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            // Null instructions throw; the read methods catch this and mark the package invalid.
            if (ParsedFirmware.Instructions == null)
            {
                _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Failed to extract firmware instructions");
                throw new InvalidOperationException("Failed to extract firmware instructions, property null");
            }
            string version = string.Empty;
            if (ParsedFirmware.Instructions.FirmwareUpdates.Count > 0)
            {
                version = ParsedFirmware.Instructions.FirmwareUpdates[0].Version;
            }

            if (!string.IsNullOrEmpty(version) && version != "99.99.99")
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Firmware version", version);
                return version;
            }
            return DisplayStrings.Unspecified;
        }

        /// <summary>
        /// Reads the flag from the parsed instructions, so it must run after GetInstructions or
        /// CreateFirmwareInstructions has set them.
        /// </summary>
        private bool IsPlus()
        {
            return ParsedFirmware.Instructions.IsPlus;
        }

        /// <summary>
        /// Builds the four download sets in a fixed order. A throw in any step leaves the later
        /// sets unbuilt and fails the whole read. Each step uses only the first entry of its kind
        /// in the instructions.
        /// </summary>
        private void ProcessFiles()
        {
            ProcessWebFiles();
            ProcessDatabaseUpdate();
            ProcessFirmwareUpdate();
            ProcessCertificateUpdate();
        }

        private void ProcessWebFiles()
        {
            const string currentMethod = "ProcessWebFiles";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            // With no web entry, WebFiles is not assigned here, and SendWebFilesAsync returns
            // early when the set is null.
            if (ParsedFirmware.Instructions.WebUpdates.Count == 0 || ParsedFirmware.Instructions.WebUpdates.FirstOrDefault() == null)
            {
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No web updates present");
                return;
            }

            string contentFolder;
            var allFiles = ParsedFirmware.Files.Keys.ToList();

            var webUpdate = ParsedFirmware.Instructions.WebUpdates.First();
            {
                ParsedFirmware.WebFiles = new(FileTypes.Web, webUpdate.Generation, webUpdate.Version, webUpdate.UpdateFolder, webUpdate.ReleasedWith);
                // UpdateFile names one archive entry. Indexing the file map throws
                // KeyNotFoundException when the package lacks that entry, which fails the read.
                if (!string.IsNullOrEmpty(webUpdate.UpdateFile))
                {
                    ParsedFirmware.WebFiles.Files.Add(new(FileTypes.Web, webUpdate.UpdateFile, ParsedFirmware.Files[webUpdate.UpdateFile]));
                }
                else if (!string.IsNullOrEmpty(webUpdate.UpdateFolder))
                {
                    contentFolder = webUpdate.UpdateFolder;
                    // UpdateFolder is matched as a case-insensitive prefix of each entry name. For
                    // example, a folder of web/ collects web/index.html and web/css/site.css
                    // alike, and both keep their full paths.
                    var allRelevantFiles = allFiles.Where(f => f.StartsWith(contentFolder, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (allRelevantFiles.Count == 0)
                    {
                        // An UpdateFolder that matches no entry throws instead of yielding an
                        // empty set.
                        contentFolder = $"Unable to find any web files in the \"{contentFolder}\" folder.";

                        _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, contentFolder);
                        throw new FileNotFoundException(contentFolder);
                    }

                    foreach (var relevantFile in allRelevantFiles)
                    {
                        ParsedFirmware.WebFiles.Files.Add(new(FileTypes.Web, relevantFile, ParsedFirmware.Files[relevantFile]));
                    }
                }
                else
                {
                    // An entry with neither attribute also fails the read.
                    contentFolder = $"Unable to find UpdateFile or UpdateFolder attributes for the WebUpdate entry";

                    _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, contentFolder);
                    throw new MissingFieldException(contentFolder);
                }
            }
        }

        private void ProcessDatabaseUpdate()
        {
            const string currentMethod = "ProcessDatabaseUpdate";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            if (ParsedFirmware.Instructions.DatabaseUpdates.Count == 0 || ParsedFirmware.Instructions.DatabaseUpdates.FirstOrDefault() == null)
            {
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No database updates present");
                return;
            }

            string contentFolder;
            var allFiles = ParsedFirmware.Files.Keys.ToList();
            // Holds the first DatabaseUpdates entry.
            var webUpdate = ParsedFirmware.Instructions.DatabaseUpdates.First();
            {
                ParsedFirmware.DatabaseFiles = new(FileTypes.Database, webUpdate.Generation, webUpdate.Version, webUpdate.UpdateFolder, webUpdate.ReleasedWith);
                if (!string.IsNullOrEmpty(webUpdate.UpdateFile))
                {
                    ParsedFirmware.DatabaseFiles.Files.Add(new(FileTypes.Database, webUpdate.UpdateFile, ParsedFirmware.Files[webUpdate.UpdateFile]));
                }
                else if (!string.IsNullOrEmpty(webUpdate.UpdateFolder))
                {
                    contentFolder = webUpdate.UpdateFolder;
                    var allRelevantFiles = allFiles.Where(f => f.StartsWith(contentFolder, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (allRelevantFiles.Count == 0)
                    {
                        contentFolder = $"Unable to find any database files in the \"{contentFolder}\" folder.";

                        _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, contentFolder);
                        throw new FileNotFoundException(contentFolder);
                    }

                    // index is computed once, from the first matching file, as the position of the
                    // path segment just after the one equal to UpdateFolder, and is then reused
                    // for every file. For db/X/attributes.cfg with an UpdateFolder of db, the
                    // segments are db, X and attributes.cfg. The loop stops at db with index 1, so
                    // X becomes the database type. All files in the folder are therefore read at
                    // that same depth.
                    int index = -1;
                    foreach (var relevantFile in allRelevantFiles)
                    {
                        var relevantFileFolders = relevantFile.Split('/');
                        if (index < 0)
                        {
                            foreach (var left in relevantFileFolders)
                            {
                                index++;
                                if (string.Equals(left, contentFolder, StringComparison.OrdinalIgnoreCase))
                                {
                                    index++;
                                    break;
                                }
                            }
                        }

                        // contentFolder is reused to hold the type segment. Since index is not
                        // searched again, this doesn't affect later files.
                        contentFolder = relevantFileFolders[index];
                        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Database folder", contentFolder);
                        // Enum.Parse is case-sensitive here and throws for a segment that names no
                        // DatabaseTypes member, which fails the read.
                        var databaseType = Enum.Parse<DatabaseTypes>(contentFolder);
                        // Only a file named attributes.cfg directly below the type folder,
                        // ignoring case, is an attributes file; any other name at that position
                        // counts as configuration. For example, db/X/attributes.cfg gives
                        // Attributes, and db/X/other.cfg gives Configuration.
                        var databaseSubType = string.Equals(relevantFileFolders[index + 1], "attributes.cfg",  StringComparison.OrdinalIgnoreCase) ? DatabaseSubType.Attributes : DatabaseSubType.Configuration;
                        ParsedFirmware.DatabaseFiles.Files.Add(new(FileTypes.Database, databaseType, databaseSubType, relevantFile, ParsedFirmware.Files[relevantFile]));
                    }
                }
                else
                {
                    contentFolder = $"Unable to find UpdateFile or UpdateFolder attributes for the DatabaseUpdate entry";

                    _logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, contentFolder);
                    throw new MissingFieldException(contentFolder);
                }
            }
        }

        /// <summary>
        /// Builds the firmware download set from the first firmware entry's UpdateFile alone; its
        /// folder attribute is not read. A name missing from the file map throws
        /// KeyNotFoundException.
        /// </summary>
        private void ProcessFirmwareUpdate()
        {
            const string currentMethod = "ProcessFirmwareUpdate";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            if (ParsedFirmware.Instructions.FirmwareUpdates.Count == 0 || ParsedFirmware.Instructions.FirmwareUpdates.FirstOrDefault() == null)
            {
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No firmware updates present");
                return;
            }

            var firmwareUpdate = ParsedFirmware.Instructions.FirmwareUpdates.First();
            {
                // Generation and Version are copied so that SendFirmwareFilesAsync can check
                // downloadSet.Version against the device before sending.
                ParsedFirmware.FirmwareFile = new(FileTypes.Firmware, firmwareUpdate.Generation, firmwareUpdate.Version);
                ParsedFirmware.FirmwareFile.Files.Add(new(FileTypes.Firmware, firmwareUpdate.UpdateFile, ParsedFirmware.Files[firmwareUpdate.UpdateFile]));
            }
        }

        private void ProcessCertificateUpdate()
        {
            const string currentMethod = "ProcessCertificateUpdate";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            if (ParsedFirmware.Instructions.CertificateUpdates.Count == 0 || ParsedFirmware.Instructions.CertificateUpdates.FirstOrDefault() == null)
            {
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No certificate updates present");
                return;
            }

            var certificateUpdate = ParsedFirmware.Instructions.CertificateUpdates.First();
            {
                // Follows the same pattern as the firmware step, using the first certificate
                // entry; the file is tagged CertificateDownloadTypes.Certificate.
                ParsedFirmware.CertificateFiles = new(FileTypes.Certificate, certificateUpdate.Generation, certificateUpdate.Version);
                ParsedFirmware.CertificateFiles.Files.Add(new(FileTypes.Certificate, CertificateDownloadTypes.Certificate, certificateUpdate.UpdateFile, ParsedFirmware.Files[certificateUpdate.UpdateFile]));
            }
        }

        /// <summary>
        /// Returns a default result without sending when the web set is absent or empty. When the
        /// set names a ReleasedWith version above the package version, nothing is sent and a failed
        /// result is returned, which stops SendFirmwareAsync before the later steps.
        /// </summary>
        private async Task<SendResults> SendWebFilesAsync(Gizmo gizmo)
        {
            const string currentMethod = "SendWebFilesAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            bool isUnauthorized = false;
            if (ParsedFirmware.WebFiles == null)
            {
                return new();
            }
            var fileKind = ParsedFirmware.IsPlus ? DisplayStrings.WebFile_Plus : DisplayStrings.WebFile_32;

            bool success = true;
            try
            {
                DownloadSet downloadSet = ParsedFirmware.WebFiles;
                if (downloadSet.IsEmpty)
                {
                    return new();
                }

                // NeedsUpdate compares ParsedFirmware.Version with ReleasedWith. For example,
                // ReleasedWith 2.5 with version 2.4 blocks the send, while version 2.5 or higher
                // sends. A version that fails to parse always sends.
                if (!string.IsNullOrEmpty(downloadSet.ReleasedWith) && !NeedsUpdate(downloadSet.ReleasedWith, ParsedFirmware.Version))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Web Update not sent due to \"ReleasedWith\" value", downloadSet.ReleasedWith);
                    success = false;
                }
                else
                {
                    success &= await SendDownloadSetAsync(downloadSet, fileKind, gizmo);
                    return new(success, isUnauthorized);
                }

                return new(success, isUnauthorized);
            }
            catch (Exception ex)
            {
                // An exception whose message contains 401 is treated as an authorization failure
                // and flagged, so SendFirmwareAsync stops. Other exceptions give a plain failure.
                // In both cases the exception is logged and not rethrown.
                if (ex.Message.Contains("401"))
                {
                    isUnauthorized = true;
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
                }
                else
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
                }

                _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Exception sending " + fileKind + " to the device");
                LogException(_logger, currentMethod, gizmo, ex);
                return new(false, isUnauthorized);
            }
        }

        /// <summary>
        /// Works like SendWebFilesAsync but for the database set, with the same ReleasedWith gate
        /// and 401 handling.
        /// </summary>
        private async Task<SendResults> SendDatabaseFilesAsync(Gizmo gizmo)
        {
            const string currentMethod = "SendDatabaseFilesAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            bool isUnauthorized = false;
            if (ParsedFirmware.DatabaseFiles == null)
            {
                return new();
            }
            var fileKind = ParsedFirmware.IsPlus ? DisplayStrings.DatabaseFile_Plus : DisplayStrings.DatebaseFile_32;

            bool success = true;
            try
            {
                DownloadSet downloadSet = ParsedFirmware.DatabaseFiles;
                if (downloadSet.IsEmpty)
                {
                    return new();
                }

                if (!string.IsNullOrEmpty(downloadSet.ReleasedWith) && !NeedsUpdate(downloadSet.ReleasedWith, ParsedFirmware.Version))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Database Update not sent due to \"ReleasedWith\" value", downloadSet.ReleasedWith);
                    success = false;
                }
                else
                {
                    success &= await SendDownloadSetAsync(downloadSet, fileKind, gizmo);
                    return new(success, isUnauthorized);
                }

                return new(success, isUnauthorized);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("401"))
                {
                    isUnauthorized = true;
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
                }
                else
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
                }

                _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Exception sending " + fileKind + " to the device");
                LogException(_logger, currentMethod, gizmo, ex);
                return new(false, isUnauthorized);
            }
        }

        /// <summary>
        /// Sends the firmware set only after FirmwareIsValid approves the version. A refused
        /// version produces a status message and a failed result, not an exception. Unlike the web
        /// and database sets, firmware has no ReleasedWith gate.
        /// </summary>
        private async Task<SendResults> SendFirmwareFilesAsync(Gizmo gizmo)
        {
            const string currentMethod = "SendFirmwareFilesAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            bool isUnauthorized = false;
            if (ParsedFirmware.FirmwareFile == null)
            {
                return new();
            }

            bool success = true;
            string fileKind = DisplayStrings.FirmwareImage;
            try
            {
                DownloadSet downloadSet = ParsedFirmware.FirmwareFile;
                if (downloadSet.IsEmpty)
                {
                    return new();
                }

                // Insure that this device can run this version of firmware.
                if (!FirmwareIsValid(downloadSet.Version, gizmo))
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.InvalidFirmwareVersion, downloadSet.Version), LogLevel.Warning);
                    success = false;
                }
                else
                {
                    success &= await SendDownloadSetAsync(downloadSet, fileKind, gizmo);

                    // Set the new version on the device only once it was sent
                    if (success)
                    {
                        // Updating gizmo.FirmwareVersion changes the caller's device object, so a
                        // later FirmwareIsValid call on it compares against the newly sent
                        // version.
                        gizmo.FirmwareVersion = downloadSet.Version;
                    }
                }

                return new(success, isUnauthorized);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("401"))
                {
                    isUnauthorized = true;
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
                }
                else
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
                }

                _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Exception sending " + fileKind + " to the device");
                LogException(_logger, currentMethod, gizmo, ex);
                success = false;
            }

            return new(success, isUnauthorized);
        }

        /// <summary>
        /// Sends the certificate set without any version check. Exceptions follow the same 401 rule
        /// as the other send helpers.
        /// </summary>
        private async Task<SendResults> SendCertificatesFileAsync(Gizmo gizmo)
        {
            const string currentMethod = "SendCertificatesFileAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            }

            bool isUnauthorized = false;
            if (ParsedFirmware.CertificateFiles == null)
            {
                return new();
            }

            bool success = true;
            string fileKind = DisplayStrings.Certificate;
            try
            {
                DownloadSet downloadSet = ParsedFirmware.CertificateFiles;
                if (downloadSet.IsEmpty)
                {
                    return new();
                }

                success &= await SendDownloadSetAsync(downloadSet, fileKind, gizmo);
                return new(success, isUnauthorized);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("401"))
                {
                    isUnauthorized = true;
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateErrorUnauth, fileKind), LogLevel.Warning);
                }
                else
                {
                    await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.UpdateError, fileKind), LogLevel.Warning);
                }

                _logger.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Exception sending " + fileKind + " to the device");
                LogException(_logger, currentMethod, gizmo, ex);
                success = false;
            }

            return new(success, isUnauthorized);
        }

        /// <summary>
        /// Plus packages pass unconditionally. Otherwise a device reporting DisplayStrings.Managed
        /// as its version passes, and any other version must parse. The send is refused only when
        /// the device is already at or above 2.223 and the target is below it. For example: current
        /// 2.300 with target 2.100 gives false, current 2.100 with target 2.050 gives true, and
        /// current 2.300 with target 2.400 gives true.
        /// </summary>
        private bool FirmwareIsValid(string setVersion, Gizmo gizmo)
        {
            const string currentMethod = "FirmwareIsValid";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, setVersion);
            }

            try
            {
                if (ParsedFirmware.IsPlus)
                {
                    return true;
                }

                string minVersion = "2.223";
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Existing version for controller", gizmo.FirmwareVersion);
                _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Minimum version for controller", minVersion);
                if (string.IsNullOrEmpty(minVersion))
                {
                    _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Minimum version not specified, proceeding without this check");
                    return true;
                }
                else if (string.Equals(gizmo.FirmwareVersion, DisplayStrings.Managed, StringComparison.OrdinalIgnoreCase))
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "If the version is set to \"Managed\" we are going to proceed with the firmware upgrade");
                    return true;
                }

                var min = new Version(minVersion);
                var set = new Version(setVersion);
                // new Version throws for null, empty or malformed strings. The catch logs and
                // rethrows, and SendFirmwareFilesAsync turns that into a failed send.
                var curr = new Version(gizmo.FirmwareVersion);
                return !(curr >= min && set < min);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns true when compareVersion is at least releasedWith. If either string fails to
        /// parse, the catch returns true so the update is still sent.
        /// </summary>
        private static bool NeedsUpdate(string releasedWith, string compareVersion)
        {
            try
            {
                var release = new Version(releasedWith);
                var compare = new Version(compareVersion);
                return (compare >= release);
            }
            catch
            {
                // Just send it.
                return true;
            }
        }

        /// <summary>
        /// Keeps a copy of each prepared file when Global.SaveDownloadFiles is set. Database files
        /// go to the Database folder, web files to WebPages, and everything else to the general
        /// Downloads folder. Only the file name is kept, so archive folders are flattened and an
        /// existing copy with the same name is overwritten.
        /// </summary>
        private static void WriteDownloadFile(string fileName, FileTypes fileType, byte[] data)
        {
            if (!Global.SaveDownloadFiles)
            {
                return; // don't save out the download files
            }

            string filePath = _generalDownloadFolder;
            if (fileType == FileTypes.Database)
            {
                filePath = _databaseDownloadFolder;
            }
            else if (fileType == FileTypes.Web)
            {
                filePath = _webDownloadFolder;
            }

            File.WriteAllBytes(Path.Combine(filePath, Path.GetFileName(fileName)), data);
        }

        /// <summary>
        /// Announces the kind of transfer, prepares and enqueues every non-empty file of the set,
        /// then calls SendFilesAsync until the REST client's queue reports no items. The kind is
        /// recognised by comparing fileKind with the firmware and certificate display strings, so
        /// callers must pass exactly those strings for those kinds.
        /// </summary>
        private async Task<bool> SendDownloadSetAsync(DownloadSet downloadSet, string fileKind, Gizmo gizmo)
        {
            const string currentMethod = "SendDownloadSetAsync";
            if (Global.FullLogging)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, downloadSet, fileKind);
            }

            bool isFirmwareFile = fileKind == DisplayStrings.FirmwareImage;
            bool isCertificate = fileKind == DisplayStrings.Certificate;
            try
            {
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

                foreach (var downloadFile in downloadSet.Files)
                {
                    if (downloadFile.IsEmpty)
                    {
                        // An empty file is reported to the user and skipped; it neither fails the
                        // set nor reaches the queue.
                        await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.FileIsEmpty, fileKind, downloadFile.FileName));
                        continue;
                    }

                    // FileData is overwritten with the prepared bytes before saving and queueing,
                    // so the set keeps the prepared form afterwards.
                    downloadFile.FileData = downloadFile.PrepareByteArray(ParsedFirmware.IsPlus);
                    WriteDownloadFile(downloadFile.FileName, downloadFile.FileType, downloadFile.FileData);
                    _logger.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Enqueuing File", downloadFile);
                    _restClient.DownloadQueue.Enqueue(downloadFile);
                }

                bool success = true;
                bool results = false;
                // The loop ends only when the client's queue is empty, so it relies on
                // SendFilesAsync removing items. Anything already in the shared queue before this
                // call is sent too. A false result marks the set as failed, but the loop keeps
                // going.
                while (_restClient.DownloadQueue.Count > 0)
                {
                    if (!isFirmwareFile && !isCertificate)
                    {
                        await OnStatusUpdateAsync(currentMethod, string.Format(DisplayStrings.SendingFileKind, fileKind));
                    }

                    results = await _restClient.SendFilesAsync(gizmo, gizmo.State);
                    if (results && isFirmwareFile)
                    {
                        // Only firmware sends announce success after each batch.
                        await OnStatusUpdateAsync(currentMethod, DisplayStrings.BinarySuccessful);
                    }
                    success &= results;
                }
                return success;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                // A 401 is rethrown so that the calling Send helper flags the device as
                // unauthorized; any other error ends the set with false.
                if (ex.Message.Contains("401"))
                {
                    throw;
                }

                return false;
            }
        }
    }
}
