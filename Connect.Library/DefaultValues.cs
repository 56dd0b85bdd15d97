namespace Connect.Library
{
    /// <summary>
    /// These members are const, so any assembly that reads one copies its value in at build time.
    /// After changing a value here, rebuild every project that uses it, or that project keeps the
    /// old value. The AppSettings initial values for the non-string settings repeat these
    /// constants, so update both places together. The type is sealed but not static, so it can
    /// still be instantiated, though an instance exposes nothing.
    /// </summary>
    public sealed class DefaultValues
    {
        /// <summary>
        /// default value for bypass arp table
        /// </summary>
        public const bool BypassARPTable = true;
        /// <summary>
        /// default value for error logging detail
        /// </summary>
        public const bool DetailedExceptionLogging = false;
        /// <summary>
        /// default value for dev mode
        /// </summary>
        public const bool DevMode = false;
        /// <summary>
        /// default value for device password
        /// </summary>
        public const string Device_Password32 = @"admin";
        /// <summary>
        /// default value for device username
        /// </summary>
        public const string Device_Username = @"admin";
        /// <summary>
        /// default value for device status refresh rate
        /// </summary>
        public const int DeviceStatusRefreshRate = 2;
        /// <summary>
        /// default value for display REST messages
        /// </summary>
        public const bool DisplayRESTMessages = false;
        /// <summary>
        /// default value for event refresh rate
        /// </summary>
        public const int EventRefreshRate = 1;
        /// <summary>
        /// default value for full logging
        /// </summary>
        public const bool FullLogging = false;
        /// <summary>
        /// default value for input refresh rate
        /// </summary>
        public const int InputRefreshRate = 5;
        /// <summary>
        /// maximum random retry interval
        /// </summary>
        public const int MaxRandomRetryInterval = 600;
        /// <summary>
        /// default number of events
        /// </summary>
        public const int NumberOfEvents = 10;
        /// <summary>
        /// default registration certificate file
        /// </summary>
        public const string Registration_CertificateFile = @"certificate.json";
        /// <summary>
        /// default registration firmware file
        /// </summary>
        public const string Registration_FirmwareFile = @"firmware.json";
        /// <summary>
        /// default registration firmware folder
        /// </summary>
        public const string Registration_FirmwareFolder = @"/eidc32firmware/";
        /// <summary>
        /// default registration firmware folder for https
        /// </summary>
        public const string Registration_FirmwareFolderHttps = @"/firmware/";
        /// <summary>
        /// default primary address
        /// </summary>
        public const string Registration_Primary = @"registration.vendor.example";
        /// <summary>
        /// default secondary address
        /// </summary>
        public const string Registration_Secondary = @"203.0.113.10";
        /// <summary>
        /// default remember devices
        /// </summary>
        public const bool RememberDevices = false;
        /// <summary>
        /// default retry interval
        /// </summary>
        public const int RetryInterval = 1;
        /// <summary>
        /// default save download files
        /// </summary>
        public const bool SaveDownloadFiles = false;
        /// <summary>
        /// default status text timeout
        /// </summary>
        public const int StatusTextTimeoutMilliseconds = 15000;
        /// <summary>
        /// default tcp retries
        /// </summary>
        public const int TCPRetries = 1;

        /// <summary>
        /// default value for Privacy Policy URL
        /// </summary>
        public const string PrivacyPolicyUrl = @"https://vendor.example/privacy-policy/";
    }
}
