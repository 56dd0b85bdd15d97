using System.Collections.Concurrent;
using Serilog.Core;
using Serilog.Events;

namespace Common.Library.Logging;

/// <summary>
/// Standalone Serilog sink for storing log entries in memory.
/// </summary>
public class InMemoryLogSink : ILogEventSink
{
    /// <summary>
    /// Static, so every sink instance shares this queue. This class never dequeues, so entries
    /// build up until a consumer drains them.
    /// </summary>
    public static readonly ConcurrentQueue<LogEntry> LogMessages = new();

    /// <summary>
    /// Static, so ids keep counting across sink instances.
    /// </summary>
    private static int Id = 0;

    public void Emit(LogEvent logEvent)
    {
        string message = logEvent.RenderMessage();

        // Any message containing "binding", in any letter case, is dropped.
        if (message.Contains("binding", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // There is an unnecessary escape of backslashes from serilog. The serilog output of device IP requires double backslashes, but that is not needed here.
        message = message.Replace("\\\\", "\\");
        // Runs after the backslash collapse, so escaped quotes are reduced to plain quotes.
        message = message.Replace("\\\"", "\"");
        message = message.Replace("\"\"", "\"");

        string source = logEvent.Properties.TryGetValue("SourceContext", out LogEventPropertyValue? sourceValue)
            ? sourceValue.ToString()
            : "";
        // Serilog renders string property values inside quotes, so the quotes are stripped here to
        // leave the bare context name.
        source = source.Replace("\"", "");

        // A segment lies between two copies of its marker, so ⓜOpenⓜ yields "Open".
        string methodName = GetSegment(message, "ⓜ");

        List<string> parameters = GetParameters(message);

        string displayMessage = GetSegment(message, "🅼");

        string stringMessage = GetSegment(message, "🅲");

        string device = GetSegment(message, "🅳");

        string exception = GetSegment(message, "🅴");

        // An exception carried in the 🅴 segment takes precedence over logEvent.Exception.
        if (string.IsNullOrEmpty(exception) && logEvent.Exception != null)
        {
            exception = logEvent.Exception.ToString();
        }

        int threadId = 0;
        // A missing or non-numeric ThreadId leaves 0.
        if (logEvent.Properties.TryGetValue("ThreadId", out LogEventPropertyValue? threadValue) && int.TryParse(threadValue.ToString().Replace("\"", ""), out int threadIdParsed))
        {
            threadId = threadIdParsed;
        }

        // When only a 🅲 segment exists, it becomes the display message instead of being appended.
        if (string.IsNullOrEmpty(displayMessage) && !string.IsNullOrEmpty(stringMessage))
        {
            displayMessage = stringMessage;
            stringMessage = string.Empty;
        }

        // When both exist, 🅼 "Saved" and 🅲 "id=5" give "Saved: id=5".
        if (!string.IsNullOrEmpty(displayMessage) && !string.IsNullOrEmpty(stringMessage))
        {
            displayMessage = $"{displayMessage}: {stringMessage}";
        }
        // With neither a display message nor a method name, the whole rendered text is shown.
        if (string.IsNullOrEmpty(displayMessage + methodName) && !string.IsNullOrEmpty(message))
        {
            displayMessage = message;
        }

        LogEntry entry = new()
        {
            Id = Id++,
            Timestamp = logEvent.Timestamp,
            LevelValue = (int)logEvent.Level,
            ThreadId = threadId,
            Message = displayMessage,
            MethodName = methodName,
            Exception = exception,
            SourceContext = source,
            Device = device,
            Parameters = parameters
        };

        LogMessages.Enqueue(entry);
    }

    /// <summary>
    /// Returns the text between the first and second occurrence of the delimiter, or empty when the
    /// marker is absent. Only 🅴 may be unterminated, and then it runs to the end of the message.
    /// </summary>
    private static string GetSegment(string message, string delimiter)
    {
        int startIndex = message.IndexOf(delimiter);

        if (startIndex < 0)
        {
            return string.Empty;
        }

        int endIndex = message.IndexOf(delimiter, startIndex + delimiter.Length);
        if (endIndex < 0 && delimiter == "🅴")
        {
            endIndex = message.Length;
        }

        if (endIndex < 0 || endIndex == startIndex + 1)
        {
            return string.Empty;
        }

        // Uses delimiter.Length because the emoji markers are two UTF-16 chars each, while ⓜ is
        // one.
        string toReturn = message.Substring(startIndex + delimiter.Length, endIndex - startIndex - delimiter.Length);

        // Preserve escaped quotes for JSON, serilog serializes with additional quotes.
        //  Starting and ending quotes need to be removed, but interior quotes are escaped for proper MAUI display and have already been replaced previously in this pipeline.
        if (toReturn.Length > 2 && toReturn.StartsWith('\"') && toReturn.EndsWith('\"'))
        {
            return toReturn.Substring(1, toReturn.Length - 2);
        }

        return toReturn;
    }

    /// <summary>
    /// ₀ means no parameters. Otherwise, the first of ₁–₅ found gives the count. For example, ₂
    /// reads the ⁰ and ¹ segments. With no count marker, one entry is still returned.
    /// </summary>
    private static List<string> GetParameters(string message)
    {
        if (message.Contains("₀"))
        {
            return [];
        }

        int startOfSearch = 0;

        // Define the error delimiters.
        List<string> errorDelimiters = ["₀", "₁", "₂", "₃", "₄", "₅"];

        // Find the part of the message that contains the error
        foreach (string delimiter in errorDelimiters)
        {
            if (message.Contains(delimiter))
            {
                startOfSearch = errorDelimiters.IndexOf(delimiter);
                break;
            }
        }

        // Find the location of the error in the original message using the delimiter.
        List<string> delimiters = ["⁰", "¹", "²", "³", "⁴"];

        int startErrorIndex = 0;
        List<string> parametersToReturn = [];
        foreach (string delimiter in delimiters)
        {
            string errorElement = GetSegment(message, delimiter);
            if (!string.IsNullOrEmpty(errorElement))
            {
                parametersToReturn.Add(errorElement);
            }
            else
            {
                // The placeholder keeps later parameters in their positional slot.
                parametersToReturn.Add("\"\"");
            }
            startErrorIndex++;
            if (startErrorIndex >= startOfSearch)
            {
                break;
            }
        }

        return parametersToReturn;
    }
}
