#region using

using System;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Comms.Interfaces;
#endregion

namespace Connect.Repositories;

#nullable enable

/// <summary>
/// <para>Base class for file based repository operations</para>
/// </summary>
public abstract class BaseRepository : CommonBase
{
    #region Fields

    private readonly ILogger<BaseRepository> _logger;
    protected IConnectionManager ConnectionManager;

    #endregion

    #region Constructor

    /// <summary>
    /// Filename starts empty. Subclasses set it before using the overloads that take no filename.
    /// </summary>
    protected BaseRepository(ILogger<BaseRepository> logger, IConnectionManager connectionManager)
    {
        _logger = logger;
        ConnectionManager = connectionManager;
        Filename = string.Empty;
    }

    #endregion

    #region Logging methods

    /// <summary>
    /// Logging
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    [DebuggerStepThrough]
    protected void LogDebug(string message, params object[] args)
    {
        // Checks the level first, so a disabled level skips the logger call entirely. The same
        // applies to the three methods below.
        if (_logger.IsEnabled(LogLevel.Debug))
            _logger.LogDebug(message, args);
    }

    /// <summary>
    /// Logging
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    [DebuggerStepThrough]
    protected void LogInformation(string message, params object[] args)
    {
        if (_logger.IsEnabled(LogLevel.Information))
            _logger.LogInformation(message, args);
    }

    /// <summary>
    /// Logging
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    [DebuggerStepThrough]
    protected void LogWarning(string message, params object[] args)
    {
        if (_logger.IsEnabled(LogLevel.Warning))
            _logger.LogWarning(message, args);
    }

    /// <summary>
    /// Logging
    /// </summary>
    /// <param name="message"></param>
    /// <param name="args"></param>
    [DebuggerStepThrough]
    protected void LogError(string message, params object[] args)
    {
        if (_logger.IsEnabled(LogLevel.Error))
            _logger.LogError(message, args);
    }

    #endregion
 
    /// <summary>
    /// The name of the file used for storage
    /// </summary>
    protected string Filename { get; set; }

    /// <summary>
    /// Build a path to the filename suitable for all platforms
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    protected static string FullPath(string filename)
    {
        // All storage lives under Global.AppDataDirectory. A rooted filename would make
        // Path.Combine discard that directory.
        return Path.Combine(Global.AppDataDirectory, filename);
    }

    /// <summary>
    /// Reads lines from a text file
    /// </summary>
    /// <returns></returns>
    protected string ReadLines()
    {
        return ReadLines(Filename);
    }

    /// <summary>
    /// Reads lines from a text file
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    protected string ReadLines(string filename)
    {
        // Every failure, including a missing file, is logged and returns an empty string. Callers
        // cannot tell a missing file from an empty one.
        const string currentMethod = "ReadLines";
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);

        try
        {
            var text = new StringBuilder();

            using (var fs = File.OpenRead(FullPath(filename)))
            using (var sr = new StreamReader(fs))
            {
                string? line;
                // ReadLine strips each line ending and AppendLine adds Environment.NewLine back.
                // The result always ends with a newline and uses the platform's line ending.
                while ((line = sr.ReadLine()) != null)
                    text.AppendLine(line);

                return text.ToString();
            }
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return string.Empty;
        }
    }

    /// <summary>
    /// Writes text to an overwritable text file
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    protected async Task WriteLinesAsync(string content)
    {
        await WriteLinesAsync(Filename, content);
    }

    /// <summary>
    /// Writes text to an overwritable text file
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    protected async Task WriteLinesAsync(string filename, string content)
    {
        const string currentMethod = "WriteLinesAsync";
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);

        var path = FullPath(filename);

        // Exceptions are logged here and never rethrown, so the returned task completes normally
        // even when nothing was written.
        try
        {
            // If file exists, delete it
            if (File.Exists(path))
                File.Delete(path);
 
            await File.WriteAllTextAsync(path, content);
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
        }
    }

    /// <summary>
    /// Append text to a text file
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    protected async Task AppendLinesAsync(string content)
    {
        await AppendLinesAsync(Filename, content);
    }

    /// <summary>
    /// Append text to a text file
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    protected async Task AppendLinesAsync(string filename, string content)
    {
        const string currentMethod = "AppendLinesAsync";
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);

        var path = FullPath(filename);
       
        try
        {
            // Opens in append mode, which creates the file if it is missing. Each call adds the
            // content plus one newline.
            using var sw = new StreamWriter(path, true);
            await sw.WriteAsync(content + Environment.NewLine);
            await sw.FlushAsync();
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
        }
    }
}
