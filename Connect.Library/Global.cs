using Microsoft.Extensions.Logging;
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

namespace Connect.Library
{
    public static class Global
    {
        #region constants

        /// <summary>
        /// Represents the next release version in the 'Major.Minor' or 'Year.Month' format.
        /// </summary>
        public const string NextReleaseVersion = "1.3.0";
        public const int EIDC32Port = HardCoded.EIDC32Port;
        public const int EIDCPlusPort = HardCoded.EIDCPlusPort;
        public const uint EIDCPlus_SerialNumberMinimum = HardCoded.EIDCPlus_SerialNumberMinimum;
        public const string LogTag = HardCoded.LogTag;
        public const int MaximumEvents32 = HardCoded.MaximumEvents32;
        public const int MaximumEventsPlus = HardCoded.MaximumEventsPlus;
        public const string ProductionGarbeniaUrl = HardCoded.ProductionGarbeniaUrl;
        public const string SerialMismatchRanges = HardCoded.SerialMismatchRanges;
        public const int TCPPort = HardCoded.TCPPort;

        #endregion constants

        #region delegates

        public delegate void BeginInvokeOnMainThreadDelegate(Action action);
        /// <summary>
        /// Displays an alert dialog box with given title, message, and cancel button label.
        /// </summary>
        /// <param name="title">The title of the alert dialog.</param>
        /// <param name="message">The message or body of the alert dialog.</param>
        /// <param name="cancel">The label for the cancel button.</param>
        public delegate Task DisplayAlertDelegate(string title, string message, string cancel);
        /// <summary>
        /// Displays an alert dialog box with given title, message, and extra two answers to the question
        /// e.g. Yes/No.
        /// </summary>
        /// <param name="title">The title of the alert dialog.</param>
        /// <param name="message">The message or body of the alert dialog.</param>
        /// <param name="accept">The label for the accept button.</param>
        /// <param name="cancel">The label for the cancel button.</param>
        public delegate Task<bool> DisplayAlertDelegate2(string title, string message, string accept, string cancel);
        /// <summary>
        /// Displays a prompt dialog box with given title, message, and optional accept and cancel button labels.
        /// </summary>
        /// <param name="title">The title of the prompt dialog.</param>
        /// <param name="message">The message or body of the prompt dialog.</param>
        /// <param name="accept">The label for the accept button (default is "OK").</param>
        /// <param name="cancel">The label for the cancel button (default is "Cancel").</param>
        /// <returns>The text entered in the prompt dialog box, or null if the user cancels the dialog.</returns>
        public delegate Task<string> DisplayPromptDelegate(string title, string message, string accept = "OK", string cancel = "Cancel");
        public delegate Task GotoDelegate(string location);
        public delegate void TabVisibleDelegate(string tabTitle, bool isVisible);

        #endregion delegates

        #region fields

        public static ILoggerFactory? LoggerFactory { get; set; }
        public static string AppVersion { get; set; } = string.Empty;
        /// <summary>
        /// Path to the application data directory, where user data and settings are stored.
        /// </summary>
        public static string AppDataDirectory { get; set; } = string.Empty;
        /// <summary>
        /// Represents the time when the application started.
        /// </summary>
        /// <remarks>This value is assigned once during the application's initialization and remains
        /// constant throughout its runtime. It is typically used to measure uptime or log the application's startup
        /// time.</remarks>
        public static DateTime AppStartTime { get; set; }
        /// <summary>
        /// Represents a delegate that displays an alert dialog box in response to a specific event.
        /// </summary>
        /// <remarks>This property is intended for you to register a custom delegate that handles the
        /// process of displaying alert dialogs to the user. You should set this property to a method that matches the
        /// signature of DisplayAlertDelegate. When the alert needs to be shown, the Connect.Library procedures will
        /// invoke the delegate.</remarks>
        public static DisplayAlertDelegate? DisplayAlert { get; set; }
        /// <summary>
        /// Represents a delegate that displays an alert dialog and returns a value indicating whether the user
        /// confirmed the action.
        /// </summary>
        /// <remarks>This delegate is intended for asynchronous alert display scenarios, where the result
        /// of the user's interaction can be used to control application flow. The delegate should be called from a
        /// context that supports asynchronous execution, such as a task or async method. The displayed alert typically
        /// allows the user to choose between a confirmation and a cancellation option.</remarks>
        public static DisplayAlertDelegate2? DisplayAlert2 { get; set; }
        /// <summary>
        /// Represents a delegate that displays a prompt dialog.
        /// </summary>
        /// <remarks>This property is intended for you to register a custom delegate that handles the process of displaying prompt dialogs to the user. You should set this property to a method that matches the signature of DisplayPromptDelegate. When the prompt needs to be shown, the Connect.Library procedures will invoke the delegate.</remarks>
        public static DisplayPromptDelegate? DisplayPrompt { get; set; }
        public static GotoDelegate? Goto { get; set; }
        public static TabVisibleDelegate? TabVisible { get; set; }
        public static BeginInvokeOnMainThreadDelegate? UIWorkerThread { get; set; }
        /// <summary>
        /// Serializer settings that use the camelCase naming policy.
        /// </summary>
        public static JsonSerializerOptions SimplifiedOptions { get; set; } = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase
        };
        /// <summary>
        /// Represents the copyright information as a string.
        /// </summary>
        public static string Copyright { get; set; } = string.Empty;
        /// <summary>
        /// Represents the current version of the EIDC Plus device's firmware.
        /// </summary>
        public static string CurrentPlusFWVersion { get; set; } = string.Empty;
        /// <summary>
        /// Represents the current version of the EIDC 32-bit device's firmware.
        /// </summary>
        public static string Current32FWVersion { get; set; } = string.Empty;

        #endregion fields

        #region public functions

        /// <summary>
        /// this process returns the copyright string that's calculated in the setting global files
        /// and supports localization properly.
        /// </summary>
        public static string GetLocalizedCopyright()
        {
            if (Copyright.Contains('©'))
            {
                // New configuration file; Copyright is fully defined.
                return Copyright;
            }

            // Legacy configuration file; Copyright is a part of a newer string.
            return $"{DisplayStrings.Copyright} © {Copyright}";
        }

        /// <summary>
        /// This method returns the application 'Version' string localized.
        /// </summary>         
        public static string GetLocalizedVersion()
        {
            // AppVersion needs at least three dot-separated parts with a numeric third, or this
            // throws. "1.3.0.24123" gives "1.3" with build "24123". "1.3.2" gives "1.3.2" with
            // build "2".
            var parts = AppVersion.Split('.');
            var version = parts[0] + "." + parts[1];
            var build = parts[2];
            var buildInt = int.Parse(parts[2]);

            // A zero third part is left out of the shown version.
            if (buildInt != 0)
            {
                version += "." + buildInt.ToString();
            }

            if (parts.Length > 3)
            {
                build = parts[3];
            }

            return $"{DisplayStrings.Version}{DisplayStrings.Colon} {version} ({DisplayStrings.Build} {build})";
        }

        /// <summary>
        /// this process returns the application build date as a string calculated from the build yyddd date.
        /// </summary>
        public static string GetLocalizedBuildDate()
        {
            var parts = AppVersion.Split('.');

            // newer app version may not include build number in the version number.
            var binaryDate = parts.Length > 3 ? parts[3] : parts[2];

            // Reads yyddd: the first two digits are the year after 2000, and the next three are
            // the day of that year counting from 001. Needs at least five characters.
            var buildDate = new DateTime(int.Parse("20" + binaryDate[..2]), 1, 1).AddDays(int.Parse(binaryDate.Substring(2, 3)) - 1);

            return $"{DisplayStrings.BuildDate}{DisplayStrings.Colon} {buildDate:dd MMM yyyy}";
        }

        /// <summary>
        /// Main title for the app and all product literature
        /// </summary>
        public static string GetLocalizedNameAndVersion()
        {
            return "GARBENIA Connect " + GetLocalizedVersion();
        }

        /// <summary>
        /// this process combines the two byte arrays passed to it in the order passed
        /// and returns the result.
        /// </summary>
        /// <remarks>
        /// e.g.
        /// byte11 byte12 ... byte1N byte21 byte22 ... byte2N
        /// </remarks>
        /// <param name="firstArray">...</param>
        /// <param name="secondArray">...</param>
        public static byte[] ConcatenateByteArrays(this byte[] firstArray, byte[] secondArray)
        {
            // If one input is empty, the other array itself is returned, not a copy, so later
            // writes to the result change the caller's array.
            if (firstArray.Length == 0)
            {
                return secondArray;
            }
            if (secondArray.Length == 0)
            {
                return firstArray;
            }

            var combinedArray = new byte[firstArray.Length + secondArray.Length];

            Buffer.BlockCopy(firstArray, 0, combinedArray, 0, firstArray.Length);
            Buffer.BlockCopy(secondArray, 0, combinedArray, firstArray.Length, secondArray.Length);

            return combinedArray;
        }

        /// <summary>
        /// Formats an IP address from four bytes into a standard dotted-decimal notation string,
        /// ensuring the bytes are read in the correct order according to endianness.
        /// </summary>
        /// <param name="bytes">An array of four bytes representing the IP address.</param>
        /// <remarks>Incorrect endianness may need to be corrected earlier.</remarks>
        /// <returns>A string representation of the IP address in dotted-decimal format.</returns>
        public static string FormatIPBytes(byte[] bytes)
        {
            return $"{bytes[3]}.{bytes[2]}.{bytes[1]}.{bytes[0]}";
        }

        public static bool IsUnknown(string value)
        {
            // True for null, empty, or any text starting with "unknown" in any letter case.
            return string.IsNullOrEmpty(value) || value.StartsWith("UNKNOWN", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsUnknownOrUndetermined(string value)
        {
            return IsUnknown(value) || string.Equals(value, DisplayStrings.Undetermined, StringComparison.OrdinalIgnoreCase);
        }

        public static void SetCultureInfo(string cultureCode)
        {
            // Throws CultureNotFoundException for an unknown code. Sets the default only for
            // threads that have not set their own culture.
            var culture = new CultureInfo(cultureCode);
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        public static DateTime UINTToDateTime(ulong datevalue)
        {
            // Seconds since the Unix epoch; 86400 gives one day after it. The result has
            // DateTimeKind.Unspecified, not Utc.
            return new DateTime(1970, 1, 1).AddSeconds(Convert.ToDouble(datevalue));
        }

        /// <summary>
        /// Verifies that the given IP v4 address is valid.
        /// </summary>
        /// <param name="address">...</param>
        public static bool ValidateIPAddress(string address)
        {
            // Only IPv4 passes. TryParse also accepts short forms such as "10.1", so this checks
            // the address family, not a four-part shape.
            return IPAddress.TryParse(address, out IPAddress? ipAddress) && ipAddress.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Validates the given JSON string.
        /// </summary>
        /// <param name="json">JSON text to validate.</param>
        /// <returns>
        /// 'Item1' is true if valid, false otherwise
        /// 'Item2' contains the JSON exception message if invalid, otherwise it is empty
        /// </returns>
        public static (bool, string) ValidateJSON(string json)
        {
            try
            {
                // Only JsonException is turned into a false result; other exceptions reach the
                // caller.
                JsonDocument.Parse(json);
                return (true, string.Empty);
            }
            catch (JsonException e)
            {
                return (false, e.Message);
            }
        }

        #endregion public functions
    }
}
