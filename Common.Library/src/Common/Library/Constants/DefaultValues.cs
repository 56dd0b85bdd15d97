namespace Common.Library
{
    /// <summary>
    /// All members are const, so their values are compiled into calling assemblies; changing one
    /// requires rebuilding those callers.
    /// </summary>
    public class DefaultValues
    {
        // Device
        public const string Device_Username = "admin";
        public const string Device_Password32 = "admin";

        // Refresh Rates
        /// <summary>
        /// Time in seconds between device status refreshes.
        /// </summary>
        public const int DeviceStatusRefreshRate = 2;
        /// <summary>
        /// Time in seconds between event refreshes.
        /// </summary>
        public const int EventRefreshRate = 1;
        /// <summary>
        /// Time in seconds between input refreshes.
        /// </summary>
        public const int InputRefreshRate = 5;

        /// <summary>
        /// Maximum number of events to retrieve per request when refreshing events.
        /// </summary>
        public const int NumberOfEvents = 10;  // number of events to fetch each time

        /// <summary>
        /// Maximum interval in seconds for random retry intervals.
        /// </summary>
        public const int MaxRandomRetryInterval = 600;

        // Registration
        public const string Registration_CertificateFile = "certificate.json";
        public const string Registration_FirmwareFile = "firmware.json";
        /// <summary>
        /// Both folder paths keep a leading and a trailing slash; whatever joins them to a host and
        /// file name must not add another.
        /// </summary>
        public const string Registration_FirmwareFolder = "/eidc32firmware/";
        public const string Registration_FirmwareFolderHttps = "/firmware/";
        public const string Registration_Primary = "registration.doorhub.example";
        /// <summary>
        /// The secondary is a literal IP address, so reaching it needs no name lookup, unlike the
        /// primary host name.
        /// </summary>
        public const string Registration_Secondary = "203.0.113.10";

        /// <summary>
        /// Interval between retries.
        /// </summary>
        public const int RetryInterval = 1;

        /// <summary>
        /// Whether to save downloaded files locally for inspection.
        /// </summary>
        public const bool SaveDownloadFiles = false;  // only for testing

        /// <summary>
        /// Whether to display detailed REST API messages.
        /// </summary>
        public const bool DisplayRESTMessages = false;  // not for normal production operation

        /// <summary>
        /// Timeout in milliseconds for temporary status messages.
        /// </summary>
        public const int StatusTextTimeoutMilliseconds = 15000;

        // Logging
        public const bool FullLogging = false;
        public const bool DetailedExceptionLogging = false;

        // Remember Devices
        public const bool RememberDevices = false;
    }
}
