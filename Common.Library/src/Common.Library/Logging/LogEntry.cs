/*
 * Defines a log level enum and a bindable log entry whose setters call RaisePropertyChanged for
 * themselves and for the computed properties derived from them. Several string setters ignore null
 * or empty input, so a value once set cannot be cleared through them. Setting Level, directly or
 * through the int-based LevelValue, also picks a display color into EventStyle. ToString
 * serializes the entry to JSON, leaving out JsonIgnore members, and ToExplicitString builds a
 * single plain-text line.
 */
using System.Text.Json.Serialization;

namespace Common.Library.Logging;

/// <summary>
/// Level of logging entry that originated the message.
/// </summary>
public enum LoggingLevel
{
    /// <summary>
    /// Numeric values match Serilog's LogEventLevel order, so the sink's integer cast through
    /// LevelValue maps each level directly.
    /// </summary>
    Verbose = 0,
    Debug = 1,
    Information = 2,
    Warning = 3,
    Error = 4,
    Fatal = 5
}

/// <summary>
/// The SERI-based log entry that is sent to the MAUI app.  Do NOT change property names since they are used in the UI bindings.
/// </summary>
public class LogEntry : CommonBase
{
    public LogEntry()
    {
        _sourceContext = string.Empty;
        _methodName = string.Empty;
        _parameters = [];
    }

    // Mapping namespace prefixes to abbreviated prefixes
    private static readonly Dictionary<string, string> _sourceReplacements = new()
    {
        { "ZensaVex.", "IC." },
        { "CommandClasses.", "CC." },
        { "RENLABEX.DataLayer.", "DL." },
        { "RENLABEX.EntityLayer.", "EL." },
        { "RENLABEX.NetworkInterface.", "NI." },
        { "RENLABEX.ViewModelLayer.", "VML." },
        { "RENLABEX.WebInterface.", "WI." },
        { "Common.Library.", "CL." }
    };

    /// <summary>
    /// Defaults to creation time until a caller assigns the event's own timestamp.
    /// </summary>
    private DateTimeOffset _timestamp = DateTimeOffset.Now;
    private LoggingLevel _level = LoggingLevel.Information;
    private string _message = string.Empty;
    private string _exception = string.Empty;
    private string _sourceContext = string.Empty;
    /// <summary>
    /// Starts as "Black" to match the Information default, because field initializers do not run
    /// the Level setter.
    /// </summary>
    private string _eventStyle = "Black";
    private string _methodName = string.Empty;
    private List<string> _parameters = [];
    private int _id;
    private int _threadId;
    private string _ipAddress = string.Empty;

    [JsonIgnore]
    public int Id
    {
        get => _id;
        set { _id = value; RaisePropertyChanged(); }
    }

    public string Message
    {
        get => _message;
        // Empty input is dropped, so assigning an empty segment keeps the current text, which
        // starts out empty.
        set { if (!string.IsNullOrEmpty(value)) { _message = value; RaisePropertyChanged(); } }
    }

    [JsonIgnore]
    public bool HasMessage
    {
        get => !string.IsNullOrEmpty(_message);
        // The assigned value is discarded and only a notification is raised; the other computed
        // properties use the same pattern, so writing them never changes state.
        set => RaisePropertyChanged();
    }

    public string MethodName
    {
        get => _methodName;
        set { if (!string.IsNullOrEmpty(value)) { _methodName = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(FormattedMethodName)); } }
    }

    public string FormattedMethodName
    {
        // Example: MethodName "Open" with Parameters ["5", "\"\""] reads Open(5, ""); an empty
        // list gives Open().
        get => $"{_methodName}({string.Join(", ", _parameters)})";
        set => RaisePropertyChanged();
    }

    [JsonIgnore]
    public bool HasMethodName
    {
        get => !string.IsNullOrEmpty(_methodName);
        set => RaisePropertyChanged();
    }

    public List<string> Parameters
    {
        get => _parameters;
        // Null is ignored; the list is stored as given, not copied.
        set { if (value != null) { _parameters = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(FormattedMethodName)); } }
    }

    public int ThreadId
    {
        get => _threadId;
        set { _threadId = value; RaisePropertyChanged(); }
    }

    public string Device
    {
        get => _ipAddress;
        set { _ipAddress = value; RaisePropertyChanged(); }
    }

    [JsonIgnore]
    public DateTimeOffset Timestamp
    {
        get => _timestamp;
        set { _timestamp = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(TimestampString)); }
    }

    public string TimestampString
    {
        // 24-hour clock with milliseconds, taken from the offset's own local time.
        get => _timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");
        set => RaisePropertyChanged();
    }

    public LoggingLevel Level
    {
        get => _level;
        set
        {
            _level = value;
            // Error and Fatal share red; any undefined enum value falls back to black.
            _eventStyle = value switch
            {
                LoggingLevel.Verbose => "Blue",
                LoggingLevel.Debug => "#154f24",
                LoggingLevel.Information => "Black",
                LoggingLevel.Warning => "#512BD4",
                LoggingLevel.Error => "Red",
                LoggingLevel.Fatal => "Red",
                _ => "Black"
            };
            RaisePropertyChanged();
            RaisePropertyChanged(nameof(LevelName));
        }
    }

    [JsonIgnore]
    public string LevelName
    {
        get => GetLogLevelName(_level);
        set => RaisePropertyChanged();
    }

    [JsonIgnore]
    public int LevelValue
    {
        get => (int)_level;
        // Goes through Level so the color and notifications follow; an int outside 0–5 becomes an
        // undefined level shown as black and "UNK".
        set => Level = (LoggingLevel)value;
    }

    public string Exception
    {
        get => _exception;
        set { if (!string.IsNullOrEmpty(value)) { _exception = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(HasException)); } }
    }

    [JsonIgnore]
    public bool HasException
    {
        get => !string.IsNullOrEmpty(_exception);
        set => RaisePropertyChanged();
    }

    public string SourceContext
    {
        get => _sourceContext;
        set { if (!string.IsNullOrEmpty(value)) { _sourceContext = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(AbbrSourceContext)); } }
    }

    public string AbbrSourceContext
    {
        // Recomputed on every read from the full source context.
        get => SimplifySource(_sourceContext);
        set => RaisePropertyChanged();
    }

    [JsonIgnore]
    public string EventStyle
    {
        get => _eventStyle;
        set { _eventStyle = value; RaisePropertyChanged(); }
    }

    public override string ToString()
    {
        // Computed properties such as FormattedMethodName, TimestampString and AbbrSourceContext
        // are written out; Id, Timestamp, LevelValue and the Has flags are not.
        return System.Text.Json.JsonSerializer.Serialize(this, Global.SerializationOptions);
    }

    public string ToExplicitString()
    {
        string message = Message;
        if (HasMethodName)
        {
            message = FormattedMethodName;
            if (HasMessage && HasMessage)
            {
                message = $"{message} - {Message}";
            }
        }
        // This runs after the method-name block, so any non-empty Message replaces it: MethodName
        // "Open" with Message "done" yields just "done".
        if (HasMessage)
        {
            message = Message;
        }

        // The device appears in brackets only when it is non-empty.
        string deviceString = string.IsNullOrEmpty(Device) ? "" : $" [{Device}]";

        string exceptionString = HasException ? $"{Environment.NewLine}Exception: {Exception}" : string.Empty;

        // Uses the full SourceContext, not the abbreviated form, e.g. "[<time> WRN] [12]
        // [Common.Library.Foo] done".
        return $"[{TimestampString} {LevelName}] [{ThreadId}] [{SourceContext}]{deviceString} {message}{exceptionString}";
    }

    /// <summary>
    /// Simplifies the source context by replacing long namespaces with abbreviated class prefixes.
    /// </summary>
    private static string SimplifySource(string source)
    {
        // Each prefix is a plain substring replacement anywhere in the text, e.g.
        // "Common.Library.Logging.InMemoryLogSink" becomes "CL.Logging.InMemoryLogSink".
        foreach (var replacement in _sourceReplacements)
        {
            source = source.Replace(replacement.Key, replacement.Value);
        }

        return source;
    }

    private static string GetLogLevelName(LoggingLevel level)
    {
        // Three-letter codes, with "UNK" for values outside the enum.
        return level switch
        {
            LoggingLevel.Verbose => "VRB",
            LoggingLevel.Debug => "DBG",
            LoggingLevel.Information => "INF",
            LoggingLevel.Warning => "WRN",
            LoggingLevel.Error => "ERR",
            LoggingLevel.Fatal => "FTL",
            _ => "UNK"
        };
    }
}
