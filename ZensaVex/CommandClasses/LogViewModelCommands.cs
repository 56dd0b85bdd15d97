using System.Windows.Input;
using Connect.Library;
using Connect.Library.Logging;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace ZensaVex.CommandClasses;

/// <summary>
/// Platform specific command overrides for <see cref="LogViewModel"/>.
/// </summary>
public sealed class LogViewModelCommands : LogViewModel, Interfaces.ILogViewModelCommands
{
    #region Variables
    /// <summary>
    /// Local Logger
    /// </summary>
    private readonly ILogger<LogViewModelCommands> _logger;
    #endregion

    public LogViewModelCommands(ILogger<LogViewModelCommands> logger) : base(logger)
    {
        _logger = logger;
    }


    #region Commands
    /// <inheritdoc cref="LogViewModel.BackCommand"/>
    public ICommand BackCommand { get; set; }

    /// <inheritdoc cref="LogViewModel.CopyClipboardCommand"/>
    public ICommand CopyClipboardCommand { get; set; }

    /// <inheritdoc cref="LogViewModel.Init(bool)"/>
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        // Commands are created once, and later Init calls keep the existing instances. The
        // always-true can-execute keeps both buttons enabled.
        if (setObjects)
        {
            if (BackCommand is null)
            {
                BackCommand = new Command(async () => await GoBack(), () => true);
            } /* End if (BackCommand is null) */

            if (CopyClipboardCommand is null)
            {
                CopyClipboardCommand = new Command(async () => await CopyDataAsync(), () => true);
            } /* End if (CopyClipboardCommand is null) */
        } /* End if (setObjects) */
    } /* End Init */


    /// <inheritdoc cref="LogViewModel.CopyDataAsync"/>
    public async Task CopyDataAsync()
    {
        const string currentMethod = nameof(CopyDataAsync);
        
        try
        {
            // The status is set, and the UI gets a chance to render it, before the formatting
            // below, which can take a while on a large log.
            StatusText = DisplayStrings.ParsingLogData;
            await Task.Yield();

            // ToList takes a snapshot so the sink can keep receiving entries during formatting.
            // AsOrdered keeps the parallel results in the snapshot's order.
            List<string> messageLines = [.. InMemoryLogSink.LogMessages.ToList().AsParallel().AsOrdered().Select(log => log.ToExplicitString())];

            FullDataContent = string.Join(Environment.NewLine, messageLines);

            // FullDataContent holds the same text that goes to the clipboard, one entry per line.
            await Clipboard.SetTextAsync(FullDataContent);
            await DisplayAlert(DisplayStrings.Logs, DisplayStrings.LogCopiedToClipboard, DisplayStrings.OK);

            // Clear the Copying Message
            StatusText = string.Empty;
            await Task.Yield();
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            // On failure the status shows the failure message instead of being cleared.
            StatusText = DisplayStrings.FailedToCopyLogData;
        } /* End Try - Catch Block */
    } /* End Task - CopyDataAsync */

    /// <inheritdoc cref="LogViewModel.GetData(bool)"/>
    public void GetData(bool backButtonVisible)
    {
        const string currentMethod = nameof(GetData);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        
        // Required since this can be a view call after app loaded.
        BackButtonVisible = backButtonVisible;

        // Bind Memory Sink to CollectionView
        List<LogEntry> logEntries = [.. InMemoryLogSink.LogMessages.ToList()];
        logEntries.Reverse();

        // The existing ObservableCollection is cleared and refilled rather than replaced, so the
        // instance bound to the view stays in place.
        Logs.Clear();
        foreach(var entry in logEntries)
        {
            Logs.Add(entry);
        } /* End Foreach - BindMemoryLogSink */
    } /* End void - GetData */
    #endregion


    #region Interface Member Overrides

    //////
    // ILogViewModelCommands Overridess
    //////

    /// <inheritdoc cref="LogViewModel.BackButtonVisible"/>
    bool Interfaces.ILogViewModelCommands.BackButtonVisible { get => base.BackButtonVisible; set => base.BackButtonVisible = value; }

    /// <inheritdoc cref="LogViewModel.Logs"/>
    System.Collections.ObjectModel.ObservableCollection<LogEntry> Interfaces.ILogViewModelCommands.Logs { get => base.Logs; set => base.Logs = value; }

    /// <inheritdoc cref="LogViewModel.HasStatusText"/>
    bool Interfaces.ILogViewModelCommands.HasStatusText { get => base.HasStatusText; set => base.HasStatusText = value; }

    /// <inheritdoc cref="LogViewModel.StatusText"/>
    string Interfaces.ILogViewModelCommands.StatusText { get => base.StatusText; set => base.StatusText = value; }

    /// <inheritdoc cref="LogViewModel.FullDataContent"/>
    string Interfaces.ILogViewModelCommands.FullDataContent { get => base.FullDataContent; set => base.FullDataContent = value; }

    /// <inheritdoc cref="LogViewModel.ShowFullData"/>
    bool Interfaces.ILogViewModelCommands.ShowFullData { get => base.ShowFullData; set => base.ShowFullData = value; }


    //////
    // IBaseViewModelCommands Overrides
    //////

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, bool, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);
    #endregion
} /* End Class - LogViewModelCommands  */
