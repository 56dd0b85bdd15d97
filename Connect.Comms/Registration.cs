using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Microsoft.Extensions.Logging;
using System.Text;

namespace Connect.Comms;

/// <summary>
/// Registration, retrieval of Connectivity's file servers
/// </summary>
/// <remarks>
/// Http access is needed for secure file tranfer from the server
/// </remarks>
public sealed class Registration : CommsCommandBase, Interfaces.IRegistration
{
    readonly ILogger<Registration> _logger;
    readonly HttpClient _httpClient;

    /// <summary>
    /// Creates the registration client
    /// </summary>
    /// <param name="logger">Logger of this class</param>
    /// <param name="handler">Message handler to send through instead of the default one</param>
    public Registration(ILogger<Registration> logger, HttpMessageHandler? handler = null) : base(logger)
    {
        _logger = logger;
        // A supplied handler replaces the default HttpClientHandler, so its settings govern every
        // fetch made by this instance.
        _httpClient = new HttpClient(handler ?? new HttpClientHandler());
    }

    /// <summary>
    /// Get the file listing of Certificate files from our Registration servers
    /// </summary>
    /// <returns>
    /// A collection of certificate files
    /// </returns>
    public async Task<CertificateList> GetCertificateFilesAsync()
    {
        var currentMethod = "GetCertificateFilesAsync";

        if (AppSettings.FullLogging)
            LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        // Declared outside the try so the catch can log whatever text was decoded before the
        // failure.
        string? content = string.Empty;

        // Every failure path returns an empty list; this method does not throw.
        try
        {
            var file = await FetchFileAsync(AppSettings.RegistrationCertificateFile, string.Empty);
            // FetchFileAsync returns an empty array for any HTTP or network failure, so a zero
            // length covers all of them.
            if (file.Length == 0)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "JSON returned from Registration server is null or blank");
                return [];
            }

            // Need to convert the file to a string
            content = Encoding.UTF8.GetString(file);

            if (string.IsNullOrEmpty(content))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Unable to deserialized certificate files from string", content);
                return [];
            }

            var list = CertificateList.Deserialize(content);
            if (list.Count == 0)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Certificate list is empty");
                return [];
            }

            // Marks every entry as coming from the server rather than the local folder.
            foreach (var cert in list)
                cert.IsLocal = false;

            return list;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, content, ex);
            return [];
        }
    }

    /// <summary>
    /// Get the file listing of Firmware files from our Registration servers
    /// </summary>
    /// <returns>
    /// A collection of firmware files
    /// </returns>
    public async Task<FirmwareList> GetFirmwareFilesAsync()
    {
        var currentMethod = "GetFirmwareFilesAsync";

        if (AppSettings.FullLogging)
            LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        // Same flow as GetCertificateFilesAsync; this text is kept for the exception log.
        string? content = string.Empty;

        try
        {
            var file = await FetchFileAsync(AppSettings.RegistrationFirmwareFile, string.Empty);
            if (file.Length == 0)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "JSON returned from Registration server is null or blank");
                return [];
            }

            // Need to convert the file to a string
            content = Encoding.UTF8.GetString(file);

            if (string.IsNullOrEmpty(content))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Unable to deserialized firmware file list from string", content);
                return [];
            }

            var list = FirmwareList.Deserialize(content);
            if (list.Count == 0)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Firmware list is empty");
                return [];
            }

            // Marks every entry as coming from the server rather than the local folder.
            foreach (var firmware in list)
                firmware.IsLocal = false;

            return list;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, content, ex);
            return [];
        }
    }

    /// <summary>
    /// Fetch the requested file from our Registration servers
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="url"></param>
    /// <returns>
    /// File contents as a byte array
    /// </returns>
    /// <remarks>
    /// Overload for not using named parameter
    /// </remarks>
    public async Task<byte[]> FetchFileAsync(string filename, string url) => await FetchFileAsync(filename, url, true);

    /// <summary>
    /// Fetch the requested file from our Registration servers
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="url"></param>
    /// <param name="tryHttps"></param>
    /// <returns>
    /// File contents as a byte array
    /// </returns>
    public async Task<byte[]> FetchFileAsync(string filename, string url, bool tryHttps)
    {
        var currentMethod = "FetchFileAsync";
        if (AppSettings.FullLogging)
            LogInformation("ⓜ{CurrentMethod}ⓜ₃⁰{Param0}⁰¹{Param1}¹²{Param2}²", currentMethod, filename, url, tryHttps);

        try
        {
            // Protocol and folder both follow tryHttps, so the fallback changes the path as well
            // as the scheme.
            var protocol = DeviceProtocol(tryHttps);
            var firmwareFolder = tryHttps ? AppSettings.RegistrationFirmwareFolderHttps : AppSettings.RegistrationFirmwareFolder;
            var request = CreateRequest($"{protocol}://{AppSettings.RegistrationPrimary}{firmwareFolder}{filename}");

            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"{protocol}://{AppSettings.RegistrationPrimary}{firmwareFolder}{filename}");


            // No per-call timeout is set, so only the HttpClient's own timeout applies.
            using var response = await _httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                // Read the response content as a byte array
                byte[] fileBytes = await response.Content.ReadAsByteArrayAsync();
                if (fileBytes == null || fileBytes.Length == 0)
                {
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Byte array returned from Registration server for \"{filename}\" is null or blank");
                    return [];
                }

                return fileBytes;
            }

            // Only a 404 over HTTPS triggers the retry. The retry passes tryHttps false, so it
            // happens at most once; any other status falls through to the warning.
            if (tryHttps && response.StatusCode == System.Net.HttpStatusCode.NotFound)
                return await FetchFileAsync(filename, url, false);

            LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Unsuccessful request to get \"{filename}\" from Registration server, HTTP Status Code is {response.StatusCode}");
            return [];
        }
        catch (Exception ex)
        {
            // Exceptions are swallowed, and callers see only an empty array.
            LogException(_logger, currentMethod, ex);
            return [];
        }
    }
}
