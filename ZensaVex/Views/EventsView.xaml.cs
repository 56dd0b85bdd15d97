/*
 * Runs an events page that sets up its view model and starts a background refresh loop when shown,
 * and stops both when hidden. OnAppearing binds the view model, loads the device, shows it in the
 * header, then starts PeriodicRefreshAsync. That loop reloads the event list on the main thread at
 * every interval. OnDisappearing and the loop itself end refreshing through the shared refreshCts.
 */
using Connect.Repositories;
using Connect.ViewModels;
using ZensaVex.Converters;
using ZensaVex.CommandClasses.Interfaces;

using ZensaVex.ViewsPartial;
using Connect.Library;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class EventsView
{
    #region - Constructors

    public EventsView(IEventsViewModelCommands viewModel, ILogger<EventsView> logger)
    {
        InitializeComponent();

        _helper = new PageHelper(logger);

        ViewModel = viewModel;

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(EventsView), "Loaded");
    }

    #endregion

    #region - OVERRIDE METHODS

    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();

            // Let the page fully render
            await Task.Yield();

            ViewModel.Init(true);
            BindingContext = ViewModel;

            await ViewModel.GetDeviceAsync();

            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);

            // Polling runs while the page shows (OnDisappearing stops it).
            ViewModel.ActivePolling = true;
            refreshCts = new CancellationTokenSource();
            // The task is discarded, so OnAppearing returns without waiting for the loop.
            _ = PeriodicRefreshAsync(refreshCts.Token);

        }
        catch (Exception e) 
        { 
            // Because the method is async void, failures are logged here instead of reaching the
            // caller.
            _helper.LogException(currentMethod, e);
        }
    }

    protected override void OnDisappearing()
    {
        const string currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        base.OnDisappearing();
        ViewModel.Init(false);
        ViewModel.ActivePolling = false;
        CancelPeriodicRefresh();

    }

    #endregion

    #region - PRIVATE METHODS

    /// <summary>
    /// The field is cleared, so later calls, whether from OnDisappearing or the loop, do nothing.
    /// </summary>
    private void CancelPeriodicRefresh()
    {

        refreshCts?.Cancel();
        refreshCts?.Dispose();
        refreshCts = null;

    }

    private async Task PeriodicRefreshAsync(CancellationToken token)
    {

        while (!token.IsCancellationRequested)
        {
            try
            {

                // With no selected device the loop stops itself, so a later OnDisappearing finds
                // refreshCts null.
                if (!ViewModel.HasSelectedDevice)
                {
                    CancelPeriodicRefresh();
                    break;
                }

                // With EventRefreshRate 5, the first reload comes 5 seconds after the page
                // appears; cancellation throws here and the while check ends the loop.
                await Task.Delay(TimeSpan.FromSeconds(AppSettings.EventRefreshRate), token);
                // Cancellation can arrive just as the delay finishes.
                if (!token.IsCancellationRequested)
                {
                    // The loop waits for this reload before starting the next delay.
                    await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await ViewModel.GetEventListAsync();
                    });
                }

            }
            catch (TaskCanceledException){}
        }
    }

    #endregion

    #region - Properties

    private CancellationTokenSource? refreshCts;
    private readonly PageHelper _helper;
    private readonly IEventsViewModelCommands ViewModel;

    #endregion
}
