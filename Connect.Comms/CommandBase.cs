/*
 * Builds HttpRequestMessage objects for device calls, adding a Basic Authorization header for the
 * configured device username and a body for POST requests. When full logging is on, it first logs
 * the URL with any password query value masked. It also formats numbers as hex and maps a
 * connection type to a URL scheme, and it exposes its logger to subclasses through Logger.
 */
using System;
using System.Net.Http;
using System.Text;
using Connect.Library;
using Microsoft.Extensions.Logging;

namespace Connect.Comms
{
    public class CommandBase : CommonBase
    {
        private ILogger<CommandBase> _logger;

        public CommandBase(ILogger<CommandBase> logger)
        {
            _logger = logger;
        }

        protected ILogger<CommandBase> Logger => _logger;

        /// <summary>
        /// Uppercase hex padded to at least size digits: size 4 and 255 give "00FF"; negatives show
        /// two's complement, so int -1 gives "FFFFFFFF".
        /// </summary>
        public static string IntToHexString(int size, long val)
        {
            return val.ToString($"X{size}");
        }

        public static string IntToHexString(int size, int val)
        {
            return val.ToString($"X{size}");
        }

        /// <summary>
        /// Encodes "username:password" as ISO-8859-1 bytes, then Base64; "admin" and "pw" give
        /// "Basic YWRtaW46cHc=".
        /// </summary>
        protected static string GetAuthorization(string username, string password)
        {
            return "Basic " + Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(username + ":" + password));
        }

        protected HttpRequestMessage CreateRequest(string url, string password, string method, string body)
        {
            const string CurrentMethod = nameof(CreateRequest);

            if (AppSettings.FullLogging)
            {
                if (url.Contains("password=", StringComparison.OrdinalIgnoreCase))
                {
                    // 9 is the length of "password=", so start points at the value; for
                    // "?password=abc&x=1" the value ends at the '&', length 3, and is logged as
                    // "password=***&x=1". Only the first occurrence is masked.
                    int start = url.IndexOf("password=", StringComparison.OrdinalIgnoreCase) + 9;
                    int end = url.IndexOf('&', start);

                    // No '&' after the value means the password runs to the end of the URL.
                    if (end == -1)
                    {
                        end = url.Length;
                    }

                    int passwordLength = end - start;

                    var replacement = new string('*', passwordLength);

                    var maskedUrl = string.Concat(url.AsSpan(0, start), replacement.AsSpan(), url.AsSpan(end));

                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", new object[] { CurrentMethod, maskedUrl, method });
                }
                else
                {
                    _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", new object[] { CurrentMethod, url, method });
                }
            }

            HttpRequestMessage rmReq = new HttpRequestMessage();

            // A malformed URL or method string throws here; the exception is logged and the partly
            // filled request is still returned, so callers get no exception.
            try
            {
                rmReq.RequestUri = new Uri(url);
                rmReq.Method = new HttpMethod(method);

                if (!string.IsNullOrEmpty(password))
                {
                    rmReq.Headers.Add("Authorization", GetAuthorization(AppSettings.DeviceUsername, password));
                }

                // The body is attached only for POST, compared case-insensitively; for any other
                // method it is dropped.
                if (!string.IsNullOrEmpty(body) && string.Equals(method, "POST", StringComparison.OrdinalIgnoreCase))
                {
                    rmReq.Content = new StringContent(body);
                }
            }
            catch (Exception ex)
            {
                LogException(_logger, CurrentMethod, ex);
            }

            return rmReq;
        }

        protected HttpRequestMessage CreateRequest(string url, string password)
        {
            return CreateRequest(url, password, "GET", string.Empty);
        }

        protected HttpRequestMessage CreateRequest(string url)
        {
            return CreateRequest(url, string.Empty, "GET", string.Empty);
        }

        protected static string DeviceProtocol(bool useHttps)
        {
            return useHttps ? "https" : "http";
        }

        /// <summary>
        /// HTTPS, SSH and HTTPSWeb map to "https"; every other value gives "http".
        /// </summary>
        protected static string DeviceProtocol(Connect.Models.Enums.ConnectionType state)
        {
            return state switch
            {
                Connect.Models.Enums.ConnectionType.HTTPS => "https",
                Connect.Models.Enums.ConnectionType.SSH => "https",
                Connect.Models.Enums.ConnectionType.HTTPSWeb => "https",
                _ => "http"
            };
        }
    }
}
