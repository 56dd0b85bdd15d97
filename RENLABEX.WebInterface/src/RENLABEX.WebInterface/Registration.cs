/*
 * Fetches certificate and firmware listings from the registration server and turns them into
 * collections flagged as remote. Both list methods pass a configured file name to FetchFileAsync.
 * FetchFileAsync builds the URL from Global protocol, host and folder settings, sends it with
 * _httpClient, and returns the body bytes. The list methods then decode those bytes as UTF-8 JSON.
 * An HTTPS attempt answered with 404 is repeated once over HTTP. Every failure path, whether empty
 * body, bad status, unparsable JSON or exception, ends in an empty result instead of a throw, so
 * only the logs tell "nothing listed" apart from "fetch failed".
 */
using Common.Library;
using RENLABEX.WebInterface.Interfaces;
using RENLABEX.EntityLayer.Entities;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Text;
using System.Text.Json;

namespace RENLABEX.WebInterface;

public class Registration : CommandBase, IRegistration
{
    /// <summary>
    /// Passed to LogException in the catch blocks; the other log calls in this class go through the
    /// Logger property.
    /// </summary>
    private ILogger<Registration>? _logger;
    private HttpClient _httpClient;

    /// <summary>
    /// Get list of certificate files
    /// </summary>
    /// <returns></returns>
    public async Task<ICollection<CertificateFile>> GetCertificateFilesAsync()
    {
        var currentMethod = "GetCertificateFilesAsync";

        if (Global.FullLogging)
        {
            Logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        }

        var content = string.Empty;

        try
        {
            // The url argument is only logged by FetchFileAsync; the address is built from Global
            // settings, so an empty string is enough here.
            var fileArray = await FetchFileAsync(Global.RegistrationCertificateFile, string.Empty);

            // FetchFileAsync returns an empty array for every failure and has already logged the
            // reason, so this returns without a second warning.
            if (fileArray.Length == 0)
            {
                return [];
            }

            content = Encoding.UTF8.GetString(fileArray);

            // Verify that JSON is not NULL or EMPTY
            if (string.IsNullOrEmpty(content))
            {
                Logger?.LogWarning(
                    "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                    "JSON returned from Registration server is null or blank");
                return [];
            }

            // A body of the JSON literal null deserializes to null and reaches the warning below,
            // while malformed JSON throws and is caught with the decoded content logged.
            var result =
                JsonSerializer.Deserialize<ICollection<CertificateFile>>(content, Global.SerializationOptions);

            if (result != null)
            {
                foreach (var cf in result)
                {
                    // Every entry from the server is marked IsLocal = false, whatever the JSON
                    // contained for that property.
                    cf.IsLocal = false;
                }

                return result;
            }

            Logger?.LogWarning(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                "Unable to deserialized certificate files from string",
                content);
            return [];
        }
        catch (Exception ex)
        {
            // content is still empty if the failure happened before decoding, otherwise it holds
            // the JSON text that failed.
            LogException(_logger, currentMethod, content, ex);
            return [];
        }
    }

    /// <summary>
    /// Get list of firmware files
    /// </summary>
    /// <returns></returns>
    public async Task<ICollection<FirmwareFile>> GetFirmwareFilesAsync()
    {
        var currentMethod = "GetFirmwareFilesAsync";

        if (Global.FullLogging)
        {
            Logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        }

        var content = string.Empty;

        try
        {
            // Same pipeline as the certificate list, with the firmware file name from Global
            // settings.
            var fileArray = await FetchFileAsync(Global.RegistrationFirmwareFile, string.Empty);

            if (fileArray.Length == 0)
            {
                return [];
            }

            content = Encoding.UTF8.GetString(fileArray);

            // Verify that JSON is not NULL or EMPTY
            if (string.IsNullOrEmpty(content))
            {
                Logger?.LogWarning(
                    "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                    "JSON returned from Registration server is null or blank");
                return [];
            }

            var result =
                JsonSerializer.Deserialize<ICollection<FirmwareFile>>(content, Global.SerializationOptions);

            if (result != null)
            {
                foreach (var ff in result)
                {
                    ff.IsLocal = false;
                }

                return result;
            }

            Logger?.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                "Unable to deserialized certificate files from string", content);
            return [];
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, content, ex);
            return [];
        }
    }

    /// <summary>
    /// Take in the filename and return the byte array
    /// of the file
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    public async Task<byte[]> FetchFileAsync(string filename, string url)
    {
        // The two-argument overload always starts with HTTPS and lets the 404 fallback switch to
        // HTTP.
        return await FetchFileAsync(filename, url, true);
    }

    public async Task<byte[]> FetchFileAsync(string filename, string url, bool tryHttps)
    {
        var currentMethod = "FetchFileAsync";
        if (Global.FullLogging)
        {
            Logger?.LogInformation(
                "ⓜ{CurrentMethod}ⓜ₃⁰{Param0}⁰¹{Param1}¹²{Param2}²", currentMethod,
                filename, url, tryHttps
            );
        }

        try
        {
            var protocol = DeviceProtocol(tryHttps);
            // HTTPS and HTTP use separate folder settings, so the fallback changes the path as
            // well as the scheme.
            var primaryPath = tryHttps
                ? Global.RegistrationFirmwareFolderHttps
                : Global.RegistrationFirmwareFolder;
            // The parts are joined with no separators added, so the host and folder settings must
            // carry their own slashes.
            var fullUrl = $"{protocol}://{Global.RegistrationPrimary}{primaryPath}{filename}";

            Logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, fullUrl);

            var request = CreateRequest(fullUrl);

            using var response = await _httpClient.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                var fileArray = await response.Content.ReadAsByteArrayAsync();
                // An empty body with a success status is treated the same as a failure and yields
                // an empty array.
                if (fileArray != null && fileArray.Length > 0)
                {
                    return fileArray;
                }

                Logger?.LogWarning(
                    "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                    $"Byte array returned from Registration server for \"{filename}\" is null or blank");
                return [];
            }

            // Only a 404 on the HTTPS attempt triggers the retry; the retry passes false, so
            // recursion stops after one level, and any other status, such as 500, ends here.
            if (tryHttps && response.StatusCode == HttpStatusCode.NotFound)
            {
                // Try HTTP if primary is OK and HTTPS fails
                return await FetchFileAsync(filename, url, false);
            }

            Logger?.LogWarning(
                "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                $"Unsuccessful request to get \"{filename}\" from Registration server, HTTP Status Code is {response.StatusCode}");
            return [];
        }
        catch (Exception ex)
        {
            // An exception during the HTTPS attempt does not fall back to HTTP; only a 404
            // response does.
            LogException(_logger, currentMethod, ex);
            return [];
        }
    }
}
