using System;
using System.Threading;
using System.Threading.Tasks;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Models.Entities;

namespace Connect.ViewModels
{
    /// <summary>
    /// Stores view model data for Network Info
    /// </summary>
    /// <remarks>These are NOT in JSON format- they're found by "order" in the returned Network Info string!!!</remarks>
    public class NetworkInfoViewModel : ViewModelDeviceBase
    {
        #region Members

        private readonly ILogger<NetworkInfoViewModel> _logger;
        private NetworkInformation _networkInfo;
        /// <summary>
        /// Non-null only while SendAsync is waiting on the device, so Init(false) can cancel that
        /// send.
        /// </summary>
        private CancellationTokenSource? _cancellationTokenSource;

        public NetworkInfoViewModel(ILogger<NetworkInfoViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
        {
            _logger = logger;
            _networkInfo = new NetworkInformation(true);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get- just network info, no formatting: that's the view's job.
        /// </summary>
        public NetworkInformation NetworkInfo
        {
            get
            {
                return _networkInfo!;
            }

            set
            {
                _networkInfo = value;
                RaisePropertyChanged(nameof(NetworkInfo));
            }
        }
        #endregion
        #region Startup

        /// <summary>
        /// Allocate or free objects.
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

                // Cancels any send in flight and resets the data. This writes the field directly,
                // so no NetworkInfo change notification is raised.
                _cancellationTokenSource?.Cancel();
                _networkInfo = new NetworkInformation(true);
            }
        }
        #endregion

        #region Network Info

        /// <summary>
        /// Receives the Network Information from the device.
        /// </summary>
        /// <param name="refresh">Refresh data.</param>
        public async Task GetAsync(bool refresh)
        {
            const string currentMethod = nameof(GetAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                if (!HasSelectedDevice)
                {
                    return;
                }

                // The setter raises a change notification even when the reply turns out to be
                // empty.
                NetworkInfo = await DeviceRepo.GetNetworkInfoAsync();

                // Bail if there's no data.
                if (NetworkInfo.IsEmpty)
                {
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, "Network information is blank", SelectedDevice);
                    StatusText = DisplayStrings.UnableToLoadNetwork;
                    return;
                }

                // These are needed on the detail page if there isn't an internet connection.
                SelectedDevice.NetworkInfo = NetworkInfo;

                // If there's a TCP Port issue, the contract is marked.
                if (NetworkInfo.InErrorState)
                {
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, "Network information in error state", SelectedDevice);
                    StatusText = DisplayStrings.UnableToLoadNetwork;
                }
                else if (refresh)
                {
                    StatusText = DisplayStrings.NetworkInfoRefreshed;
                }

                // A completed read clears the TCP failure flag, but only for non-Plus devices.
                if (!SelectedDevice.IsPlus && SelectedDevice.TCPCommandsFailing)
                {
                    SelectedDevice.TCPCommandsFailing = false;
                }
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, SelectedDevice, ex);
                SelectedDevice.AddError(ex);
            }
        }

        /// <summary>
        /// Send the Network Information to the device.
        /// </summary>
        public async Task<bool> SendAsync()
        {
            const string currentMethod = nameof(SendAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                // With nothing to send, the device is never contacted.
                if (NetworkInfo.IsEmpty)
                {
                    return false;
                }

                // Ensure a properly configured device is selected
                var validatedDevice = await AssignSelectedDeviceAsync();
                // AssignSelectedDeviceAsync can change the selection, so HasSelectedDevice is
                // checked again afterwards.
                if (!validatedDevice)
                {
                    return false;
                }
                else if (!HasSelectedDevice)
                {
                    return false;
                }

                // This causes the subsequent detail page to follow suit.
                SelectedDevice.NetworkInfo = NetworkInfo;

                // A fresh source is made for each send and disposed in finally, so Init(false)
                // only ever cancels the active send.
                _cancellationTokenSource = new CancellationTokenSource();

                try
                {
                    await DeviceRepo.SendNetworkInfoAsync(NetworkInfo, _cancellationTokenSource.Token);
                }
                catch (OperationCanceledException)
                {
                    // A cancelled send is logged and still returns true.
                    LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Send Network Info operation was canceled.");
                }
                finally
                {
                    _cancellationTokenSource?.Dispose();
                    // Cleared after dispose, so a later Init(false) finds null and cancels
                    // nothing.
                    _cancellationTokenSource = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, SelectedDevice, ex);
                SelectedDevice.AddError(ex);
                return false;
            }
        }
        #endregion
    }
}
