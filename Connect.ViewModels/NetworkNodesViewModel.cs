using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;

namespace Connect.ViewModels
{
    /// <summary>
    /// Stores view model data for Network Nodes
    /// </summary>
    public class NetworkNodesViewModel : ViewModelBase
    {
        public NetworkNodesViewModel(ILogger<NetworkNodesViewModel> logger, IDeviceRepository deviceRepo) : base(logger)
        {
            // Shares the repository's collection instance, so clearing it in Init(false) empties
            // the repository's list as well.
            _networkNodes = deviceRepo.NetworkNodes;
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
                if (_disposed)
                {
                    return;
                }

                // Stops any pending status auto-clear before the nodes are cleared.
                _statusTextCancellationTokenSource?.Cancel();
                _networkNodes.Clear();
            }
        }
        #endregion

        #region Members
        private bool _showFullData;

        private ObservableCollection<NetworkNode> _networkNodes = new ObservableCollection<NetworkNode>();

        private string _fullDataContent = String.Empty;
        private string _statusText = String.Empty;
        private CancellationTokenSource? _statusTextCancellationTokenSource;
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this is in Full Data mode.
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
        /// Get or sets the full data content.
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
                    // Null or empty values are stored as given. HasStatusText treats both as no
                    // text, and no clear timer is started for them.
                    _statusText = value!;
                    // Notifications go through the UI worker. When that is null, no notification
                    // is raised.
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
                    // Each non-empty message gets its own token, so an older timer cannot blank a
                    // newer message.
                    CancellationToken cancellationToken = _statusTextCancellationTokenSource.Token;

                    // async- don't count the app down- who does that anyway?
                    ClearStatusTextAfterDelayAsync(cancellationToken);
                }
            }
        }

        /// <summary>
        /// The network nodes  list.
        /// </summary>
        public ObservableCollection<NetworkNode> NetworkNodes
        {
            get
            {
                return _networkNodes;
            }

            set
            {
                _networkNodes = value;
                RaisePropertyChanged(nameof(NetworkNodes));
            }
        }

        /// <summary>
        /// True if the StatusText has a value.
        /// </summary>
        public bool HasStatusText
        {
            get
            {
                return !string.IsNullOrEmpty(StatusText ?? "");
            }

            // The assigned value is ignored. Setting this only raises the notification.
            set
            {
                RaisePropertyChanged(nameof(HasStatusText));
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
                // A timeout of zero or less disables auto-clear. With 5000, the text clears after
                // 5 s unless another message replaces it first.
                if (AppSettings.StatusTextTimeoutMilliseconds > 0)
                {
                    await Task.Delay(AppSettings.StatusTextTimeoutMilliseconds, token);

                    // If the task wasn't canceled by a new message, clear the status text
                    if (!token.IsCancellationRequested)
                    {
                        // This goes through the setter, which cancels this token and raises the
                        // notifications on the UI worker.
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
