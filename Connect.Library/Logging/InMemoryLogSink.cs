using System.Collections.Concurrent;
using System.Diagnostics;
using Serilog.Core;
using Serilog.Events;

namespace Connect.Library.Logging;

/// <summary>
/// Serilog sink that stores log entries in a static in-memory queue.
/// </summary>
[DebuggerStepThrough]
public sealed class InMemoryLogSink : ILogEventSink
{
    /// <summary>
    /// Enqueues formatted <see cref="LogEntry"/> instances for background-process consumption.
    /// </summary>
    public static readonly ConcurrentQueue<LogEntry> LogMessages = new();

    /// <summary>
    /// Shared by every sink instance because it is static. Each enqueued entry takes the current
    /// value and then increments it, so the first entry gets 0. Filtered events never use up a
    /// number.
    /// </summary>
    private static int Id = 0;
    /// <summary>
    /// Translates a Serilog event into a <see cref="LogEntry"/> and stores it in
    /// <see cref="LogMessages"/>.
    /// </summary>
    /// <param name="logEvent">The emitted Serilog event.</param>
    public void Emit(LogEvent logEvent)
    {
        // The message is rendered before any checks so the filter and marker search see the final
        // text, with property values already substituted.
        string logItem = logEvent.RenderMessage();

        // Filter messages that are automatically logged on framework level
        if (logItem.Contains("binding", StringComparison.OrdinalIgnoreCase))
        {
            // A filtered event is never queued and never takes an Id.
            return;
        }

        // Remove double escape characters
        logItem = logItem.Replace("\\\\", "\\");
        // Backslash pairs collapse before the quote steps. For example, the characters \\" first
        // become \" and then ".
        logItem = logItem.Replace("\\\"", "\"");
        logItem = logItem.Replace("\"\"", "\"");

        // The SourceContext scalar renders with quotes, which the next line strips. When the
        // property is absent the result is an empty string.
        var sourceContextALL = logEvent.Properties.TryGetValue("SourceContext", out LogEventPropertyValue? propertyValueContext) ? propertyValueContext.ToString() : "";
        var sourceContext = sourceContextALL.Replace("\"", "");
        // Each field sits between a pair of its own marker characters in the rendered text. Fields
        // whose markers are missing come back empty.
        var methodName = GetSegment(logItem, "ⓜ");   // <-- Prints out the method name being used
        var parameters = GetParameters(logItem); // Parse parameters
        var message = GetSegment(logItem, "🅼");
        var content = GetSegment(logItem, "🅲");
        var device = GetSegment(logItem, "🅳");
        var exceptionString = GetSegment(logItem, "🅴");   // <-- Holds an exception information, if one was thrown

        // An exception embedded by markers takes precedence over logEvent.Exception.
        if (string.IsNullOrEmpty(exceptionString))
        {
            if (logEvent.Exception != null)
            {
                exceptionString = logEvent.Exception.ToString();
            }
        }

        // Thread ID logic
        var threadId = 0;
        // The ThreadId value may render quoted, so quotes are removed before parsing. An absent or
        // unparsable value leaves 0.
        if (logEvent.Properties.TryGetValue("ThreadId", out LogEventPropertyValue? propertyValueThreadId)
            && int.TryParse(propertyValueThreadId.ToString().Replace("\"", ""), out var parsedThreadId))
        {
            threadId = parsedThreadId;
        }

        // Move the content to the message if there's no message
        if (string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(content))
        {
            // Content is cleared after the move so the merge below does not repeat it.
            message = content;
            content = string.Empty;
        }

        // Merge both segments to one message
        if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(content))
            {
            // For example, "Saved" and "3 rows" become "Saved: 3 rows".
            message = $"{message}: {content}";
        }

        // Append entire log if it could not be divided into pieces
        if (string.IsNullOrEmpty(message + methodName))
        {
            // When neither a message nor a method name was found, the whole rendered text becomes
            // the message.
            if (!string.IsNullOrEmpty(logItem))
            {
                message = logItem;
            }
        }

        // ConcurrentQueue lets logging threads enqueue while a consumer dequeues.
        LogMessages.Enqueue(new LogEntry
        {
            Id = Id++,
            Timestamp = logEvent.Timestamp,
            LevelValue = (int)logEvent.Level,
            ThreadId = threadId,
            Message = message,
            MethodName = methodName,
            Exception = exceptionString,
            SourceContext = sourceContext,
            Device = device,
            Parameters = parameters
        });
    }

    /// <summary>
    /// Extracts text between two occurrences of the specified delimiter.
    /// </summary>
    /// <param name="message">The message to search.</param>
    /// <param name="delimiter">The delimiter to match on both sides.</param>
    private static string GetSegment(string message, string delimiter)
    {
        // Returns the text between the first and the next occurrence of the delimiter, or empty.
        // The marker characters outside the basic plane are two chars long, so offsets use
        // delimiter.Length rather than 1. For example, "ⓜRunⓜ" gives "Run".
        var startIndex = message.IndexOf(delimiter);
        if (startIndex < 0)
        {
            return string.Empty;
        }

        var endIndex = message.IndexOf(delimiter, startIndex + delimiter.Length);

        // The exception marker may appear only once. The segment then runs to the end of the
        // message.
        if (endIndex < 0 && delimiter == "🅴")
        {
            endIndex = message.Length;
        }

        // With no closing marker, no segment is returned.
        if (endIndex < 0 || endIndex == startIndex + 1)
        {
            return string.Empty;
        }

        var segment = message.Substring(startIndex + delimiter.Length, endIndex - startIndex - delimiter.Length);
        // Surrounding quotes are stripped only when the segment is longer than 2. So "\"abc\""
        // becomes abc, while "\"\"" is kept as it is.
        if (segment.Length > 2 && segment.StartsWith('"') && segment.EndsWith('"'))
        {
            return segment.Substring(1, segment.Length - 2);
        }

        return segment;
    }

    /// <summary>
    /// Reads the parameter list emitted by the command logger.
    /// </summary>
    /// <param name="message">The full log output string.</param>
    private static List<string> GetParameters(string message)
    {
        // A subscript zero means the command had no parameters.
        if (message.Contains("₀"))
        {
            return new List<string>();
        }

        var startPosition = 0;
        List<string> positions = [
            "₀",
            "₁",
            "₂",
            "₃",
            "₄",
            "₅"
            ];

        // startPosition takes the index of the first subscript found. Zero was excluded above, so
        // it ends as 1–5, or stays 0 when no subscript is present.
        foreach (var position in positions)
        {
            if (message.Contains(position))
            {
                startPosition = positions.IndexOf(position);
                break;
            }
        }

        List<string> symbols = [
            "⁰",
            "¹",
            "²",
            "³",
            "⁴",
            ];

        var paramList = new List<string>();
        var i = 0;
        // Collects at most startPosition entries, in superscript order. ₂ yields the ⁰ and ¹
        // segments. With startPosition 0, the check after the first pass still stops after one
        // entry.
        foreach (var symbol in symbols)
        {
            var typeName = GetSegment(message, symbol);
            if (!string.IsNullOrEmpty(typeName))
            {
                paramList.Add(typeName);
            }
            else
            {
                // A placeholder keeps the slot, so later parameters keep their index.
                paramList.Add("\"\"");
            }

            i++;
            if (i >= startPosition)
            {
                break;
            }
        }

        return paramList;
    }
}
