/*
 * Holds a bindable collection of T items plus a status message that clears itself. Assigning a
 * non-empty StatusText raises change notifications through Global.UIWorkerThread and starts a
 * timer whose task is not awaited. Each new assignment cancels the previous timer, so only the
 * latest message's timeout can clear the text. Init(false) cancels any pending clear and empties
 * Data.
 */
using System.Collections.ObjectModel;
using Connect.Library;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels
{
    public class GeneralizedViewModel<T> : CommonBase
    {
        #region Declarations & Constructor

        private readonly ILogger<T> _logger;

        ObservableCollection<T> _data;
        string _statusText;
        /// <summary>
        /// Belongs to the clear timer of the most recent non-empty StatusText and is replaced on
        /// each such assignment.
        /// </summary>
        CancellationTokenSource? _statusTextCancellationTokenSource;
        bool _showFullData;
        string _fullDataContent;

        public GeneralizedViewModel(ILogger<T> logger)
        {
            _logger = logger;
            _data = [];
            _statusText = string.Empty;
            _fullDataContent = string.Empty;
        }

        #endregion // Declarations & Constructor

        #region Properties

        /// <summary>
        /// Property determining whether to show the full data
        /// </summary>
        public bool ShowFullData
        {
            get { return _showFullData; }
            set
            {
                _showFullData = value;
                RaisePropertyChanged(nameof(ShowFullData));
            }
        }

        public string FullLogContent
        {
            get { return _fullDataContent; }
            set
            {
                _fullDataContent = value;
                RaisePropertyChanged(nameof(FullLogContent));
            }
        }

        /// <summary>
        /// Property containing the current status text
        /// </summary>
        public string StatusText
        {
            get { return _statusText; }
            set
            {
                // Cancel the previous task if it is running
                _statusTextCancellationTokenSource?.Cancel();
                if (string.IsNullOrEmpty(value))
                {
                    _statusText = value;
                    // Notifications go through Global.UIWorkerThread; when it is null the value
                    // still changes but no change event is raised.
                    Global.UIWorkerThread?.Invoke(() =>
                    {
                        RaisePropertyChanged(nameof(StatusText));
                        RaisePropertyChanged(nameof(HasStatusText));
                    });
                }
                else
                {
                    _statusText = value;
                    Global.UIWorkerThread?.Invoke(() =>
                    {
                        RaisePropertyChanged(nameof(StatusText));
                        RaisePropertyChanged(nameof(HasStatusText));
                    });

                    // Start a new task with a cancellation token
                    _statusTextCancellationTokenSource = new CancellationTokenSource();
                    var token = _statusTextCancellationTokenSource.Token;
                    // The returned task is not awaited, so the setter returns immediately while
                    // the timer runs.
                    _ = ClearStatusTextAfterDelayAsync(token);
                }
            }
        }

        public ObservableCollection<T> Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisePropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// Property indicating whether _statusText has content
        /// </summary>
        public bool HasStatusText
        {
            // Computed from StatusText each time it is read.
            get { return !string.IsNullOrEmpty(StatusText ?? ""); }
            // The assigned value is ignored; the setter only raises a change notification.
            set
            {
                RaisePropertyChanged(nameof(HasStatusText));
            }
        }

        #endregion // Properties

        #region Methods

        public override void Init(bool setObjects)
        {
            if (_logger.IsEnabled(LogLevel.Information))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
            }

            base.Init(setObjects);
            if (setObjects == false)
            {
                // Once the object is disposed, the cleanup below is skipped.
                if (_disposed) return;
                _statusTextCancellationTokenSource?.Cancel();
                _data.Clear();
            }
        }

        // Method to clear the _statusText after a delay
        private async Task ClearStatusTextAfterDelayAsync(CancellationToken token)
        {
            try
            {
                // A timeout of zero or less disables clearing, so a message stays until it is
                // replaced.
                if (AppSettings.StatusTextTimeoutMilliseconds > 0)
                {
                    await Task.Delay(AppSettings.StatusTextTimeoutMilliseconds, token); // Wait for the configured milliseconds
                    if (!token.IsCancellationRequested)
                    {
                        // Clearing goes back through the StatusText setter, which raises
                        // notifications for the empty text. Example: with a 3000 ms timeout,
                        // setting text A and then text B 1000 ms later cancels A's timer, and B
                        // clears about 4000 ms after A was set.
                        StatusText = string.Empty;
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Task was canceled, no action needed
            }
        }

        #endregion // Methods
    }
}
