using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

/// <summary>
/// The network settings of the selected device: read when the page opens, edited and sent.
/// </summary>
public partial class NetworkInfoView : ContentPage
{
    private readonly INetworkInfoViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public NetworkInfoView(INetworkInfoViewModelCommands viewModel, ILogger<NetworkInfoView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(NetworkInfoView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        const string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // Init(true) and the binding run only after the yield has returned control to the
            // dispatcher.
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            // The device is loaded before the header is set and the settings are read. The ! does
            // not stop a null device reaching SetDevice.
            await ViewModel.GetDeviceAsync();
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice!);
            await ViewModel.GetAsync(false);
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }

    protected override void OnDisappearing()
    {
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", nameof(OnDisappearing));
        base.OnDisappearing();
        ViewModel.Init(false);
    }
}
