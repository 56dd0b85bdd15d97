/*
 * Holds one log call's level, message, optional exception and format arguments in init-only
 * properties, so they can be set only while the entry is created.
 */
using Microsoft.Extensions.Logging;

namespace Connect.Models;

public sealed class CachedLogEntry
{
    public string Message { get; init; } = string.Empty;
    public LogLevel Level { get; init; }
    public Exception Exception { get; init; }
    public object[] Args { get; init; }

    public CachedLogEntry() { }

    public CachedLogEntry(LogLevel level, string message, Exception exception, object[] args)
    {
        Level = level;
        Message = message;
        Exception = exception;
        Args = args;
    }

    /// <summary>
    /// Shorthand for an entry with no exception: it passes null for Exception.
    /// </summary>
    public CachedLogEntry(LogLevel level, string message, object[] args) : this(level, message, null, args) { }
}
