using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Library.Logging;

namespace Connect.ViewModels
{
    /// <summary>
    /// Handles the view model for log data
    /// </summary>
    public class LogViewModel : ViewModelBase
    {
        public LogViewModel(ILogger<LogViewModel> logger) : base(logger)
        {
        }

        #region Startup

        /// <summary>
        /// Show a log entry.
        /// </summary>
        /// <param name="setObjects">True to allocate objects, false otherwise.</param>
        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
            base.Init(setObjects);

            if (!setObjects)
            {
                // Once disposed, the token source and log collection are left untouched.
                if (_disposed)
                {
                    return;
                }

                // Stop any pending clear so it cannot change the status text after the view has
                // been torn down.
                _statusTextCancellationTokenSource?.Cancel();
                _logs.Clear();
            }
        }
        #endregion

        #region Members

        private bool _showFullData;

        private ObservableCollection<LogEntry> _logs = new ObservableCollection<LogEntry>();
        private string _fullDataContent = String.Empty;

        private string _statusText = String.Empty;
        private CancellationTokenSource? _statusTextCancellationTokenSource;

        private bool _backButtonVisible = false;

        #endregion
        

        #region Properties

        /// <summary>
        /// Is the full data view visible?
        /// </summary>
        public bool ShowFullData
        {
            get
            {
                return _showFullData;
            }

            set
            {
                _showFullData = value;
                RaisePropertyChanged(nameof(ShowFullData));
            }
        }

        /// <summary>
        /// Returns the full text of log data.
        /// </summary>
        public string FullDataContent
        {
            get
            {
                return _fullDataContent;
            }

            set
            {
                _fullDataContent = value;
                RaisePropertyChanged(nameof(FullDataContent));
            }
        }

        /// <summary>
        /// Gets or sets the status text for the UI- this fires automatically RaisePropertyChanged to get the new value.
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }

            set
            {
                // Cancel the previous token and clear the text to indicate to any waiting tasks that a new value is being set.
                _statusTextCancellationTokenSource?.Cancel();

                // Clear the status text first and explicitly allow null
                if (string.IsNullOrEmpty(value))
                {
                    // The field may hold null here; HasStatusText treats null as empty.
                    _statusText = value!;
                    // If no UI worker thread is set, the field still changes but no change
                    // notification is raised.
                    Global.UIWorkerThread?.Invoke(() =>
                    {
                        RaisePropertyChanged(nameof(StatusText));
                        RaisePropertyChanged(nameof(HasStatusText));
                    });
                }
                else
                {
                    _statusText = value;

                    // Raise property changed before setting these in class members.
                    Global.UIWorkerThread?.Invoke(() =>
                    {
                        RaisePropertyChanged(nameof(StatusText));
                        RaisePropertyChanged(nameof(HasStatusText));
                    });

                    // Create a new cancellation token for the new message
                    _statusTextCancellationTokenSource = new CancellationTokenSource();
                    // Each message's clear task gets its own token. With a 3000 ms timeout, "A"
                    // set at 0 ms and "B" at 1000 ms cancels A's delay, so the text is cleared at
                    // 4000 ms.
                    CancellationToken cancellationToken = _statusTextCancellationTokenSource.Token;

                    // async- don't count the app down- who does that anyway?
                    ClearStatusTextAfterDelayAsync(cancellationToken);
                }
            }
        }

        /// <summary>
        /// The log data.
        /// </summary>
        public ObservableCollection<LogEntry> Logs
        {
            get
            {
                return _logs;
            }

            set
            {
                _logs = value;
                RaisePropertyChanged(nameof(Logs));
            }
        }

        public bool HasStatusText
        {
            get
            {
                return !string.IsNullOrEmpty(StatusText ?? "");
            }

            // The assigned value is ignored; setting this only re-raises the notification, since
            // the value is derived from StatusText.
            set
            {
                RaisePropertyChanged(nameof(HasStatusText));
            }
        }

        public bool BackButtonVisible
        {
            get
            {
                return _backButtonVisible;
            }

            set
            {
                _backButtonVisible = value;
                RaisePropertyChanged(nameof(BackButtonVisible));
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Handle clearing the StatusText async without blocking the user.
        /// </summary>
        /// <returns>Task representing the asynchronous operation.</returns>
        private async Task ClearStatusTextAfterDelayAsync(CancellationToken token)
        {
            try
            {
                // A timeout of zero or less keeps the status text until another value replaces it.
                if (AppSettings.StatusTextTimeoutMilliseconds > 0)
                {
                    // A cancelled token makes Task.Delay throw TaskCanceledException, which is
                    // caught below.
                    await Task.Delay(AppSettings.StatusTextTimeoutMilliseconds, token);

                    // If the task wasn't canceled by a new message, clear the status text
                    if (!token.IsCancellationRequested)
                    {
                        // Assigning through the property re-enters the setter, which cancels this
                        // now-finished token source and raises the change on the UI thread; an
                        // empty value starts no new timer.
                        StatusText = string.Empty;
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Task was canceled because a new message was set
            }
        }
        #endregion
    }
}
