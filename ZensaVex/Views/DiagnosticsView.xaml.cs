/*
 * Code-behind for a MAUI page that gives the injected view model two XAML layouts, starts the view
 * model and loads its device each time the page appears, and stops it on disappearing. Tap
 * gestures go to the view model, keyed by the tapped element's automation id.
 */
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;


namespace ZensaVex.Views;

public partial class DiagnosticsView : ContentPage
{
    private readonly IDiagnosticsViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public DiagnosticsView(IDiagnosticsViewModelCommands viewModel, ILogger<DiagnosticsView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);

        ViewModel = viewModel;

        // These layouts exist only after InitializeComponent above.
        ViewModel.RESTCall.ExpandableContent = VSLAYOUT_RESTContent;
        ViewModel.TCPCall.ExpandableContent = VSLAYOUT_TCPContent;

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(DiagnosticsView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        string CurrentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", CurrentMethod);

        try
        {
            base.OnAppearing();

            // Let Maui‑Shell finish page initialization before we do buffered updates
            await Task.Yield();

            // Init(true) runs before the page binds to the view model, and GetDeviceAsync must
            // finish before the header reads SelectedDevice.
            ViewModel.Init(true);
            BindingContext = ViewModel;
            await ViewModel.GetDeviceAsync();
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);
        }
        catch (Exception ex)
        {
            _helper.LogException(CurrentMethod, ex);
        }
    }

    protected override void OnDisappearing()
    {
        string CurrentMethod = "OnDisappearing";
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", CurrentMethod);

        base.OnDisappearing();

        ViewModel.Init(false);
    }

    private async void OnToggleTapped(object sender, TappedEventArgs e)
    {
        // The sender's automation id chooses which entry the view model toggles.
        await ViewModel.ToggleExpandAsync(_helper.GetAutomationId(sender));
    }

    private async void OnExecuteTapped(object sender, TappedEventArgs e)
    {
        await ViewModel.ExecuteCommandAsync(_helper.GetAutomationId(sender));
    }
}
