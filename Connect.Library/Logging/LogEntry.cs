/*
 * Holds one log record as a set of bindable properties whose setters raise change notifications
 * for themselves and for any property derived from them. InMemoryLogSink builds these entries from
 * Serilog events, and Serialize and Deserialize move them to and from JSON through
 * LogEntryJsonContext. Id, Timestamp, LevelValue and the Has* flags are left out of the JSON, so
 * the timestamp travels as TimestampString and the level travels as Level. ToExplicitString turns
 * an entry into a single text line.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Library.Logging;

/// <summary>
/// Represents a structured log entry emitted by the logging sinks.
/// </summary>
[DebuggerStepThrough]
public sealed class LogEntry : CommonBase
{
    /// <summary>
    /// Id is excluded from JSON, so a deserialized entry always has Id 0.
    /// </summary>
    private int _id;
    private int _threadId;

    [JsonIgnore]
    [DebuggerHidden]
    public int Id
    {
        get => _id;
        set
        {
            _id = value;
            RaisePropertyChanged(nameof(Id));
        }
    }

    [DebuggerHidden]
    public string Message
    {
        get => _message;
        set
        {
            // Null or empty values are ignored, so once a message is set it cannot be cleared and
            // the previous text stays.
            if (!string.IsNullOrEmpty(value))
            {
                _message = value;
                RaisePropertyChanged(nameof(Message));
            }
        }
    }

    [JsonIgnore]
    [DebuggerHidden]
    public bool HasMessage
    {
        get => !string.IsNullOrEmpty(_message);
        // The assigned value is discarded; the flag is always computed from _message, and the
        // setter only raises a notification.
        set => RaisePropertyChanged(nameof(HasMessage));
    }

    [DebuggerHidden]
    public string MethodName
    {
        get => _methodName;
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                _methodName = value;
                RaisePropertyChanged(nameof(MethodName));
                // FormattedMethodName is built from _methodName, so it is notified as well.
                RaisePropertyChanged(nameof(FormattedMethodName));
            }
        }
    }

    [DebuggerHidden]
    public string FormattedMethodName
    {
        // For example, a method name "Load" with parameters ["\"\"", "5"] gives Load("", 5); with
        // no parameters it gives Load().
        get => $"{_methodName}({string.Join(", ", _parameters)})";
        set
        {
            RaisePropertyChanged(nameof(FormattedMethodName));
        }
    }

    [JsonIgnore]
    [DebuggerHidden]
    public bool HasMethodName
    {
        get => !string.IsNullOrEmpty(_methodName);
        set => RaisePropertyChanged(nameof(HasMethodName));
    }

    [DebuggerHidden]
    public List<string> Parameters
    {
        get => _parameters;
        set
        {
            // Null is ignored, so _parameters is never null and string.Join above never receives
            // null.
            if (value is not null)
            {
                _parameters = value;
                RaisePropertyChanged(nameof(Parameters));
                RaisePropertyChanged(nameof(FormattedMethodName));
            }
        }
    }

    [DebuggerHidden]
    public int ThreadId
    {
        get => _threadId;
        set
        {
            _threadId = value;
            RaisePropertyChanged(nameof(ThreadId));
        }
    }

    [DebuggerHidden]
    public string Device
    {
        get => _device;
        set
        {
            _device = value;
            RaisePropertyChanged(nameof(Device));
        }
    }

    /// <summary>
    /// Excluded from JSON; the value is written and restored through TimestampString.
    /// </summary>
    [JsonIgnore]
    [DebuggerHidden]
    public DateTimeOffset Timestamp
    {
        get => _timestamp;
        set
        {
            _timestamp = value;
            RaisePropertyChanged(nameof(Timestamp));
            RaisePropertyChanged(nameof(TimestampString));
        }
    }

    [DebuggerHidden]
    public string TimestampString
    {
        // The text has millisecond precision and drops the UTC offset.
        get => _timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");
        set
        {
            // Restores the timestamp when read back from serialized data
            if (DateTimeOffset.TryParseExact(value, "yyyy-MM-dd HH:mm:ss.fff", null, DateTimeStyles.AssumeLocal, out var parsed))
            {
                _timestamp = parsed;
                RaisePropertyChanged(nameof(Timestamp));
            }
            RaisePropertyChanged(nameof(TimestampString));
        }
    }

    [DebuggerHidden]
    public LoggingLevel Level
    {
        get => _level;
        set
        {
            _level = value;
            // EventStyle is recomputed on every level change, so any value assigned directly to
            // EventStyle lasts only until Level is set again.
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
            RaisePropertyChanged(nameof(Level));
            RaisePropertyChanged(nameof(LevelName));
        }
    }

    [JsonIgnore]
    [DebuggerHidden]
    public string LevelName
    {
        // For example, Warning gives "WRN".
        get => GetLogLevelName(_level);
        set => RaisePropertyChanged(nameof(LevelName));
    }

    [JsonIgnore]
    [DebuggerHidden]
    public int LevelValue
    {
        get => (int)_level;
        // InMemoryLogSink sets the level through this cast. An int with no named LoggingLevel
        // member falls to the default switch arms: LevelName becomes "UNK" and EventStyle becomes
        // "Black".
        set => Level = (LoggingLevel)value;
    }

    [DebuggerHidden]
    public string Exception
    {
        get => _exception;
        set
        {
            // Empty exception text is ignored, so HasException becomes true only after a non-empty
            // value arrives and then stays true.
            if (!string.IsNullOrEmpty(value))
            {
                _exception = value;
                RaisePropertyChanged(nameof(Exception));
                RaisePropertyChanged(nameof(HasException));
            }
        }
    }

    /// <summary>
    /// True if there's exception data
    /// </summary>
    [JsonIgnore]
    [DebuggerHidden]
    public bool HasException
    {
        get => !string.IsNullOrEmpty(_exception);
        set => RaisePropertyChanged(nameof(HasException));
    }

    public string SourceContext
    {
        get => _sourceContext;
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                _sourceContext = value;
                RaisePropertyChanged(nameof(SourceContext));
                RaisePropertyChanged(nameof(AbbrSourceContext));
            }
        }
    }

    public string AbbrSourceContext
    {
        // For example, "Connect.ViewModels.MainViewModelCommands" becomes "MainVMC", and
        // "Connect.Repositories.UserRepository" becomes "UserRepo".
        get => SimplifySource(_sourceContext);
        set => RaisePropertyChanged(nameof(AbbrSourceContext));
    }

    [JsonIgnore]
    [DebuggerHidden]
    public string EventStyle
    {
        get => _eventStyle;
        set
        {
            _eventStyle = value;
            RaisePropertyChanged(nameof(EventStyle));
        }
    }

    private DateTimeOffset _timestamp = DateTimeOffset.Now;
    private LoggingLevel _level = LoggingLevel.Information;
    private string _message = string.Empty;
    private string _exception = string.Empty;
    private string _sourceContext = string.Empty;
    private string _eventStyle = "Black";
    private string _methodName = string.Empty;
    private List<string> _parameters = [];
    private string _device = string.Empty;
    /// <summary>
    /// Returns the current object as serialized JSON.
    /// </summary>
    public override string ToString()
    {
        // Because ToString returns JSON, string interpolation of an entry produces JSON, not the
        // readable line from ToExplicitString.
        return Serialize(this);
    }

    /// <summary>
    /// Returns a human-readable string representation of the log entry.
    /// </summary>
    public string ToExplicitString()
    {
        var msg = Message;
        // When a method name exists, the line shows the formatted call, followed by " - " and the
        // message if there is one; otherwise it shows the message alone.
        if (HasMethodName)
        {
            msg = FormattedMethodName;
            if (HasMessage && HasMessage)
            {
                msg += " - " + Message;
            }
        }
        else if (HasMessage)
        {
            msg = Message;
        }
        // The device is bracketed only when present, and the exception text goes on its own line.
        var deviceSuffix = string.IsNullOrEmpty(Device) ? "" : $" [{Device}]";
        var exceptionString = HasException ? $"{Environment.NewLine}Exception: {Exception}" : string.Empty;

        // The full SourceContext is used here, not AbbrSourceContext. An example result: [time
        // INF] [7] [Views.Main] [Dev1] Load() - done.
        return $"[{TimestampString} {LevelName}] [{ThreadId}] [{SourceContext}]{deviceSuffix} {msg}{exceptionString}";
    }

    /// <summary>
    /// Shortens a source context by removing or abbreviating known name parts.
    /// </summary>
    private static string SimplifySource(string source)
    {
        // Each replacement runs on the output of the previous ones, so one key's match can depend
        // on what an earlier key removed.
        foreach (var replacement in _sourceReplacements)
        {
            source = source.Replace(replacement.Key, replacement.Value);
        }

        return source;
    }

    /// <summary>
    /// Returns the short name of a log level.
    /// </summary>
    private static string GetLogLevelName(LoggingLevel level)
    {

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

    private static readonly Dictionary<string, string> _sourceReplacements = new()
{
    { "CommandClasses.", "" },
    { "Connect.Comms.", "" },
    { "Connect.Library.", "" },
    { "Connect.Models.", "" },
    { "Connect.Repositories.", "" },
    { "Connect.UnitTests.", "" },
    { "Connect.ViewModels.", "" },
    { "ZensaVex.", "" },
    { "REST.", "" },
    { "TCP.", "" },
    { "Views.", "" },
    { "Repository", "Repo" },
    { "ViewModelCommands", "VMC" }
};

    /// <summary>
    /// Deserializes a log entry from JSON text.
    /// </summary>
    public static LogEntry Deserialize(string json)
    {
        // Null or empty input yields a default entry: level Information, timestamp set to now, and
        // empty strings.
        if (string.IsNullOrEmpty(json))
        {
            return new();
        }

        try
        {
            return JsonSerializer.Deserialize(json, LogEntryJsonContext.Default.LogEntry) ?? new();
        }
        catch
        {
            return new();
        }
    }

    /// <summary>
    /// Serializes a log entry to JSON text.
    /// </summary>
    public static string Serialize(LogEntry data)
    {
        // Uses the source-generated context, so the JsonIgnore attributes above decide which
        // properties are written.
        return JsonSerializer.Serialize(data, LogEntryJsonContext.Default.LogEntry);
    }
}
