/*
 * Serilog sink that writes each event's rendered message to Android logcat under one fixed tag.
 * Serilog's six levels fold onto four logcat calls.
 */
using Android.Util;
using Microsoft.Extensions.Logging;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;

namespace Common.Library.Logging
{
    public class AndroidLogcatSink : ILogEventSink
    {
        private const string TAG = "ZensaVex";

        [System.Diagnostics.DebuggerHidden]
        public void Emit(LogEvent logEvent)
        {
            // The exception attached to the event is not part of the rendered text, so only the
            // formatted message reaches logcat.
            var message = logEvent.RenderMessage();

            switch (logEvent.Level)
            {
                // Verbose and Debug share logcat's debug call.
                case LogEventLevel.Debug:
                case LogEventLevel.Verbose:
                    Android.Util.Log.Debug(TAG, message);
                    break;
                case LogEventLevel.Information:
                    Android.Util.Log.Info(TAG, message);
                    break;
                case LogEventLevel.Warning:
                    Android.Util.Log.Warn(TAG, message);
                    break;
                // Error and Fatal share logcat's error call.
                case LogEventLevel.Error:
                case LogEventLevel.Fatal:
                    Android.Util.Log.Error(TAG, message);
                    break;
            }
        }
    }
}
