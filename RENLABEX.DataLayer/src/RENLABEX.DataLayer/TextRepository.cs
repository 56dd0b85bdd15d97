/*
 * Base class for repositories that keep their data in a named text file under the app data
 * directory. Derived classes set Filename, usually during Init, and then call the parameterless
 * ReadLines, WriteLinesAsync and AppendLinesAsync, which forward to the filename overloads. Every
 * file operation logs and swallows its exceptions. Reads return an empty string on failure and
 * writes simply return, so callers cannot tell a failure from an empty file by the result alone.
 */
using RENLABEX.NetworkInterface.Interfaces;
using Microsoft.Extensions.Logging;

namespace RENLABEX.DataLayer
{
    public abstract class TextRepository : BaseRepository
    {
        private Microsoft.Extensions.Logging.ILogger<TextRepository> _logger;

        protected TextRepository(Microsoft.Extensions.Logging.ILogger<TextRepository> logger, IConnectionManager connectionManager) : base(connectionManager)
        {
            _logger = logger;
            // Filename starts empty. The shorthand overloads therefore resolve to the app data
            // directory itself until a derived class assigns a name.
            Filename = string.Empty;
        }

        protected string Filename { get; set; }

        /// <summary>
        /// Relative names resolve under Global.AppDataDirectory. If filename is rooted,
        /// Path.Combine returns it unchanged.
        /// </summary>
        protected string FullPath(string filename) => Path.Combine(Common.Library.Global.AppDataDirectory, filename);

        protected string ReadLines() => ReadLines(Filename);

        /// <summary>
        /// Each line is re-emitted with AppendLine. Line endings are normalized to
        /// Environment.NewLine and a trailing newline is always added: a file holding "a\nb" is
        /// returned as "a", NewLine, "b", NewLine. A missing file throws inside the try, so it too
        /// yields an empty string.
        /// </summary>
        protected string ReadLines(string filename)
        {
            var currentMethod = "ReadLines";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);
            try
            {
                var content = new System.Text.StringBuilder();
                using (var stream = System.IO.File.OpenRead(FullPath(filename)))
                using (var reader = new System.IO.StreamReader(stream))
                {
                    string? line;
                    while ((line = reader.ReadLine()) != null)
                        content.AppendLine(line);
                    return content.ToString();
                }
            }
            catch (Exception exception)
            {
                LogException(_logger, currentMethod, exception);
                return string.Empty;
            }
        }

        protected async Task WriteLinesAsync(string content) => await WriteLinesAsync(Filename, content);

        protected async Task WriteLinesAsync(string filename, string content)
        {
            var currentMethod = "WriteLinesAsync";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);
            var fullPath = FullPath(filename);
            try
            {
                // File.OpenWrite does not truncate an existing file. Deleting it first stops a
                // shorter new content from leaving old bytes at the end.
                if (File.Exists(fullPath)) { File.Delete(fullPath); }
                using (var fileStream = File.OpenWrite(fullPath))
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    // Writes the content exactly as given, with no extra line ending. The explicit
                    // flush happens before the writer is disposed.
                    await streamWriter.WriteAsync(content);
                    await streamWriter.FlushAsync();
                }
            }
            catch (Exception exception)
            {
                // Write errors are logged only. The awaiting caller sees normal completion.
                LogException(_logger, currentMethod, exception);
            }
        }

        protected async Task AppendLinesAsync(string content) => await AppendLinesAsync(Filename, content);

        /// <summary>
        /// Adds one NewLine after the content. The StreamWriter opened in append mode creates the
        /// file if it does not exist.
        /// </summary>
        protected async Task AppendLinesAsync(string filename, string content)
        {
            var currentMethod = "AppendLinesAsync";
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, filename);
            var fullPath = FullPath(filename);
            try
            {
                using (var streamWriter = new StreamWriter(fullPath, true))
                {
                    await streamWriter.WriteAsync(content + System.Environment.NewLine);
                    await streamWriter.FlushAsync();
                }
            }
            catch (Exception exception)
            {
                LogException(_logger, currentMethod, exception);
            }
        }
    }
}
