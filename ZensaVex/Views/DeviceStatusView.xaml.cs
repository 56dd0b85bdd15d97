/*
 * Shows a device's status and keeps it current. When the page appears, it activates and binds the
 * view model, then loads the device and its first status. It then starts a loop that fetches the
 * status again every AppSettings.DeviceStatusRefreshRate seconds. The loop stops when the page
 * disappears or when no device is selected, and both paths share the refresh token source.
 */
using Connect.Library;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class DeviceStatusView : ContentPage
{
    private readonly IDeviceStatusViewModelCommands ViewModel;
    /// <summary>
    /// Holds the running loop's source; it is null when no loop runs.
    /// </summary>
    private CancellationTokenSource? refreshCts;
    private readonly PageHelper _helper;

    public DeviceStatusView(IDeviceStatusViewModelCommands viewModel,
    ILogger<DeviceStatusView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(DeviceStatusView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        const string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            await ViewModel.GetDeviceAsync();
            // This runs after GetDeviceAsync, so SelectedDevice is already loaded.
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);
            await ViewModel.GetDeviceStatusAsync();
            refreshCts = new CancellationTokenSource();
            // The loop is not awaited, so OnAppearing returns while the refreshes continue.
            _ = PeriodicRefreshAsync(refreshCts.Token);
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }
    protected override void OnDisappearing()
    {
        const string currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        base.OnDisappearing();
        // Cancel the refresh loop and release the token source.
        ViewModel.Init(false);
        CancelPeriodicRefresh();
    }

    private void CancelPeriodicRefresh()
    {
        refreshCts?.Cancel();
        refreshCts?.Dispose();
        // Clearing the field lets a later OnDisappearing skip a source the loop already disposed.
        refreshCts = null;
    }
    private async Task PeriodicRefreshAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                if (!ViewModel.HasSelectedDevice)
                {
                    CancelPeriodicRefresh();
                    break;
                }
                // On cancellation, Delay throws TaskCanceledException; the catch below swallows it
                // and the while check ends the loop.
                await Task.Delay(TimeSpan.FromSeconds(AppSettings.DeviceStatusRefreshRate), token);
                if (!token.IsCancellationRequested)
                {
                    // The continuation after Delay may run off the main thread, so the fetch is
                    // moved back onto it.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await ViewModel.GetDeviceStatusAsync();
                    });
                }
            }
            catch (TaskCanceledException)
            {
                // The delay was canceled; exit gracefully.
            }
        }
    }
}
