/*
 * Holds process-wide configuration as static, mutable properties that start at the defaults
 * written inline. Every reader sees the same values, and an assignment made anywhere takes effect
 * for all later reads in the process. CommonBase reads DetailedExceptionLogging to choose how much
 * of an exception to log.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Library
{
    public sealed class AppSettings
    {
        /// <summary>
        /// Instances carry no state, because every setting is static; creating one neither copies
        /// nor resets any value.
        /// </summary>
        public AppSettings()
        {
        }

        /// <summary>
        /// Starts true, so code that reads this flag bypasses the ARP table unless it is switched
        /// off.
        /// </summary>
        public static bool BypassARPTable { get; set; } = true;
        public static string CustomerID { get; set; } = string.Empty;
        public static bool DetailedExceptionLogging { get; set; } = false;
        public static string DeviceUsername { get; set; } = string.Empty;
        public static int DeviceStatusRefreshRate { get; set; } = 2;
        public static bool DevMode { get; set; } = false;
        public static bool DisplayRESTMessages { get; set; } = false;
        public static string EIDC32Password { get; set; } = string.Empty;
        public static string EIDCPlusPassword { get; set; } = string.Empty;
        public static int EventRefreshRate { get; set; } = 1;
        public static bool FullLogging { get; set; } = false;
        public static int InputRefreshRate { get; set; } = 5;
        public static string LocalFirmwareFolder { get; set; } = string.Empty;
        public static string LocalPrimaryAddress { get; set; } = string.Empty;
        public static string LocalSecondaryAddress { get; set; } = string.Empty;
        /// <summary>
        /// Starts at 10 buffered events.
        /// </summary>
        public static int MaxBufferedEvents { get; set; } = 10;
        public static string RegistrationCertificateFile { get; set; } = string.Empty;
        public static string RegistrationFirmwareFile { get; set; } = string.Empty;
        public static string RegistrationFirmwareFolder { get; set; } = string.Empty;
        public static string RegistrationFirmwareFolderHttps { get; set; } = string.Empty;
        public static string RegistrationPrimary { get; set; } = string.Empty;
        public static string RegistrationSecondary { get; set; } = string.Empty;
        public static bool RememberDevices { get; set; } = false;
        public static bool SaveDownloadFiles { get; set; } = false;
        /// <summary>
        /// 15000 milliseconds is 15 seconds.
        /// </summary>
        public static int StatusTextTimeoutMilliseconds { get; set; } = 15000;
        public static int TCPRetries { get; set; } = 1;
    }
}
