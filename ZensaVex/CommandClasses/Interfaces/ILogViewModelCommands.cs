/*
 * Log viewer contract built on the base contract: an observable collection of log entries, back
 * and clipboard commands, status text, full-data display, and a load that sets back-button
 * visibility.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZensaVex.CommandClasses.Interfaces;

public interface ILogViewModelCommands : IBaseViewModelCommands
{
    ICommand BackCommand { get; set; }
    ICommand CopyClipboardCommand { get; set; }

    bool BackButtonVisible { get; set; }
    ObservableCollection<Connect.Library.Logging.LogEntry> Logs { get; set; }
    bool HasStatusText { get; set; }
    string? StatusText { get; set; }
    string? FullDataContent { get; set; }
    bool ShowFullData { get; set; }

    void GetData(bool backButtonVisible);
}
