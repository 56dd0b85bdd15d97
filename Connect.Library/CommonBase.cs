/*
 * Base for observable, disposable objects. The ErrorMessage and IsEmpty setters raise
 * PropertyChanged, and Dispose runs once, calling the virtual Init(false) so subclasses can clear
 * their objects. The shared helpers write error logs and look up localized enum names through
 * DisplayStrings. Each LogException overload funnels into the five-argument form. That form picks
 * a template from the type of the content and from AppSettings.DetailedExceptionLogging: in
 * detailed mode the whole exception is passed to the logger, otherwise only its Message text.
 */
using Microsoft.Extensions.Logging;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Library
{
    public abstract class CommonBase : INotifyPropertyChanged, IDisposable
    {
        protected bool _initialized;
        protected bool _disposed;
        protected bool _isEmpty;
        protected string _errorMessage;

        [JsonIgnore]
        public virtual string ErrorMessage { get => _errorMessage; set { _errorMessage = value; RaisePropertyChanged(nameof(ErrorMessage)); } }

        [JsonIgnore]
        public virtual bool IsEmpty { get => _isEmpty; set { _isEmpty = value; RaisePropertyChanged(nameof(IsEmpty)); } }

        public CommonBase()
        {
            _isEmpty = false;
            _initialized = false;
            _disposed = false;
            _errorMessage = string.Empty;
        }

        /// <summary>
        /// The base version only stores the flag in IsEmpty. Dispose calls it with false, so
        /// overrides there should release or clear what they hold.
        /// </summary>
        public virtual void Init(bool setObjects)
        {
            IsEmpty = setObjects;
        }

        public void Dispose()
        {
            IsEmpty = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls no-ops. On the finalizer path (disposing false),
        /// Init is skipped and only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                Init(false);
            }
            _disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~CommonBase()
        {
            Dispose(false);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// When called from a property setter without an argument, CallerMemberName supplies that
        /// property's name.
        /// </summary>
        public virtual void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void LogException(ILogger logger, string methodName, Exception ex)
        {
            LogException(logger, methodName, "No Content", false, ex);
        }

        public void LogException(ILogger logger, string methodName, object content, Exception ex)
        {
            LogException(logger, methodName, content, false, ex);
        }
        
        /// <summary>
        /// Returns early when Error is disabled, so no message is formatted. The string "No
        /// Content" selects the bare template, isMessage picks the message template over the
        /// content template, and non-string content is logged through ToString, with null or empty
        /// becoming "No Device".
        /// </summary>
        public void LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex)
        {
            if (!logger.IsEnabled(LogLevel.Error))
                return;

            if (AppSettings.DetailedExceptionLogging)
            {
                if (content is string sContent)
                {
                    if (sContent.Equals("No Content"))
                        logger.LogError(ex, "ⓜ{CurrentMethod}ⓜ🅴", methodName);
                    else if (isMessage)
                        logger.LogError(ex, "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅴", methodName, sContent);
                    else
                        logger.LogError(ex, "ⓜ{CurrentMethod}ⓜ🅲{Content}🅲🅴", methodName, sContent);
                }
                else
                {
                    var sdevice = content != null ? content.ToString() ?? string.Empty : string.Empty;
                    if (string.IsNullOrEmpty(sdevice))
                        sdevice = "No Device";

                    logger.LogError(ex, "ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴", methodName, sdevice);
                }
            }
            else
            {
                if (content is string sContent)
                {
                    if (sContent.Equals("No Content"))
                        logger.LogError("ⓜ{CurrentMethod}ⓜ🅴{ex}🅴", methodName, ex.Message);
                    else if (isMessage)
                        logger.LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅴{ex}🅴", methodName, sContent, ex.Message);
                    else
                        logger.LogError("ⓜ{CurrentMethod}ⓜ🅲{Content}🅲🅴{ex}🅴", methodName, sContent, ex.Message);
                }
                else
                {
                    var sdevice = content != null ? content.ToString() ?? string.Empty : string.Empty;
                    if (string.IsNullOrEmpty(sdevice))
                        sdevice = "No Device";

                    logger.LogError("ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴{ex}🅴", methodName, sdevice, ex.Message);
                }
            }
        }

        /// <summary>
        /// Same as the device branch of LogException, but it takes the device text directly.
        /// </summary>
        public void LogExceptionForDevice(ILogger logger, string methodName, string device, Exception ex)
        {
            if (!logger.IsEnabled(LogLevel.Error))
                return;

            if (string.IsNullOrEmpty(device))
                device = "No Device";

            if (AppSettings.DetailedExceptionLogging)
                logger.LogError(ex, "ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴", methodName, device);
            else
                logger.LogError("ⓜ{CurrentMethod}ⓜ🅳{Device}🅳🅴{ex}🅴", methodName, device, ex.Message);
        }

        /// <summary>
        /// The enum member's name, such as "Open", is the lookup key.
        /// </summary>
        public string GetLocalizedEnumString<T>(T enumValue) where T : Enum
        {
            return DisplayStrings.GetString(enumValue.ToString());
        }

        /// <summary>
        /// The cast unboxes an int, which succeeds only when T's underlying type is int. Undefined
        /// values, for example 99, return defaultValue.
        /// </summary>
        public string GetLocalizedEnumString<T>(int value, string defaultValue) where T : struct, Enum
        {
            var enumValue = (T)(object)value;
            return Enum.IsDefined(enumValue) ? DisplayStrings.GetString(enumValue.ToString()) : defaultValue;
        }
    }
}
