/*
 * Wraps an injected ILogger for page code and supplies handlers that page code can attach to
 * Entry.TextChanged to restrict what users type. Each log method checks that its level is enabled
 * before writing. Each entry handler tests the new text against a regex and, on a mismatch, writes
 * the previous text back into the Entry, so the rejected keystroke is undone. Empty or null new
 * text is always accepted.
 */
using System;
using System.Text.RegularExpressions;
using Connect.Library;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;

namespace ZensaVex.Views
{
    
    public class PageHelper : CommonBase
    {
        private ILogger _logger;
        public PageHelper (ILogger logger)
        {
            _logger = logger;
        }
        [System.Diagnostics.DebuggerStepThrough]
        public void LogDebug (string message, params object[] args)
        {
            // Checking the level first skips the logger call entirely when Debug output is off.
            if (_logger.IsEnabled (LogLevel.Debug))
                _logger.LogDebug (message, args);
        }
        [System.Diagnostics.DebuggerStepThrough]
        public void LogInformation (string message, params object[] args)
        {
            if (_logger.IsEnabled (LogLevel.Information))
                _logger.LogInformation (message, args);
        }
        [System.Diagnostics.DebuggerStepThrough]
        public void LogWarning (string message, params object[] args)
        {
            if (_logger.IsEnabled (LogLevel.Warning))
                _logger.LogWarning (message, args);
        }
        [System.Diagnostics.DebuggerStepThrough]
        public void LogError (string message, params object[] args)
        {
            if (_logger.IsEnabled (LogLevel.Error))
                _logger.LogError (message, args);
        }

        public void LogException(string methodName, Exception ex)
        {
            base.LogException(_logger, methodName, "No Content", false, ex);
        }

        #region AutomationId For Unit Tests on labels and Image
        /// <summary>
        /// Returns the AutomationId of a Label or Image sender, and an empty string for any other
        /// sender, including null.
        /// </summary>
        public string GetAutomationId (object sender)
        {
            var label = sender as Label;
            if (label != null)
                return label.AutomationId;

            var image = sender as Image;
            if (image != null)
                return image.AutomationId;
            return string.Empty;
        }
        #endregion
        #region Entry Event regex for changines
        public void Entry_NumericOnly (object sender, TextChangedEventArgs e)
        {
            var input = e.NewTextValue;
            if (string.IsNullOrEmpty (input))
                return;


            // Allows only digits and dots in any order, so "1..2" passes while "12a" is reverted;
            // this does not check that the text is a valid number.
            Regex regex = new Regex ("^[\\.0-9]+$");

            if (!regex.IsMatch (input))
            {
                // A sender that is not an Entry leaves the text as it is.
                if (sender is Entry oEntry)
                    oEntry.Text = e.OldTextValue;
            }
        }
        public void Entry_IPOnly (object sender, TextChangedEventArgs e)
        {
            var input = e.NewTextValue;
            if (string.IsNullOrEmpty (input))
                return;

            // The sender must be an Entry; the direct cast throws otherwise.
            Entry entry = (Entry) sender;
            Regex regex = new Regex (@"^(\d{1,3}(\.\d{0,3}){0,3})?$");

            if (!regex.IsMatch (input))
                entry.Text = e.OldTextValue;
        }
        public void Entry_IPOrHostOnly (object sender, TextChangedEventArgs e)
        {
            string MethodName = "Entry_IPOrHostOnly";
            try
            {
                if (sender == null)
                    return;

                Entry entry = (Entry) sender;

                var input = e.NewTextValue;
                if (string.IsNullOrEmpty (input))
                    return;

                var ipAddressPattern = @"^(\d{1,3}(\.\d{0,3}){0,3})?$";
                var hostPattern = @"^([a-zA-Z0-9-]{0,63}(\.[a-zA-Z0-9-]{0,63}){0,3})?$";

                // Input passes if either alternative matches. The host side allows up to four
                // dot-separated labels of letters, digits and hyphens, such as "my-host.local",
                // and also matches digit-only text.
                var combinedPattern = $@"{hostPattern}|{ipAddressPattern}";

                Regex regex = new Regex (combinedPattern);

                if (!regex.IsMatch (input))
                    entry.Text = e.OldTextValue;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown.
                LogException (MethodName, ex);
            }

        }
            #endregion
        }
}
