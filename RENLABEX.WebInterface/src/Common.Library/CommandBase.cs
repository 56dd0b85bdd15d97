/*
 * Builds HTTP requests for device calls. When full logging is on, it logs the URL and method with
 * any password query value masked. It adds a Basic authorization header from the global username
 * and the given password, and it attaches a body only for POST. The shorter overloads default to
 * GET with no password or body. Small helpers format integers as fixed-width uppercase hex and
 * pick http or https.
 */
using System;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Common.Library;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Enums;
using System.Text;

namespace RENLABEX.WebInterface;

public class CommandBase : CommonBase
{
    private readonly ILogger<CommandBase> _logger;

    public CommandBase(ILogger<CommandBase> logger)
    {
        _logger = logger;
    }

    protected ILogger<CommandBase> Logger => _logger;

    /// <summary>
    /// The size is the minimum digit count, so IntToHexString(4, 255) gives "00FF".
    /// </summary>
    public static string IntToHexString(int size, long val) => val.ToString($"X{size}");

    public static string IntToHexString(int size, int val) => val.ToString($"X{size}");

    protected static string GetAuthorization(string username, string password)
    {
        // Joins username and password with a colon, takes the ISO-8859-1 bytes and Base64-encodes
        // them.
        return "Basic " + Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));
    }

    protected HttpRequestMessage CreateRequest(string url, string password, string method, string body)
    {
        var CurrentMethod = "CreateRequest";

        if (Global.FullLogging)
        {
            if (url.Contains("password=", StringComparison.OrdinalIgnoreCase))
            {
                // Adding 9, the length of "password=", puts start at the value, which runs to the
                // next '&' or the end. For example, "x?password=abc&y=1" is logged as
                // "x?password=***&y=1".
                var start = url.IndexOf("password=", StringComparison.OrdinalIgnoreCase) + 9;
                var end = url.IndexOf('&', start);
                if (end == -1) end = url.Length;
                var length = end - start;
                var stars = new string('*', length);
                var modifiedUrl = url[..start] + stars + url[end..];
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", CurrentMethod, modifiedUrl, method);
            }
            else
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", CurrentMethod, url, method);
            }
        }

        var Request = new HttpRequestMessage();

        // A bad URI or method string is caught and logged, and the request is still returned with
        // only the parts set before the failure.
        try
        {
            Request.RequestUri = new Uri(url);
            Request.Method = new HttpMethod(method);
            if (!string.IsNullOrEmpty(password))
            {
                Request.Headers.Add("Authorization", GetAuthorization(Global.Username, password));
            }
            // A body given with GET or any other method is ignored.
            if (!string.IsNullOrEmpty(body) && string.Equals(method, "POST", StringComparison.OrdinalIgnoreCase))
            {
                Request.Content = new StringContent(body);
            }
        }
        catch (Exception exception)
        {
            LogException(_logger, CurrentMethod, exception);
        }

        return Request;
    }

    protected HttpRequestMessage CreateRequest(string url, string password)
    {
        return CreateRequest(url, password, "GET", string.Empty);
    }

    protected HttpRequestMessage CreateRequest(string url)
    {
        return CreateRequest(url, string.Empty, "GET", string.Empty);
    }

    protected static string DeviceProtocol(bool useHttps) => useHttps ? "https" : "http";

    protected static string DeviceProtocol(ConnectionType state)
    {
        switch (state)
        {
            // Any other ConnectionType value falls to plain http.
            case ConnectionType.AutoDetect:
            case ConnectionType.Cloud:
            case ConnectionType.Remote:
                return "https";
            default:
                return "http";
        }
    }
}
