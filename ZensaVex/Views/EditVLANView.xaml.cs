using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;


namespace ZensaVex.Views;


[QueryProperty(nameof(DeviceIdentifier), "deviceIdentifier")]
public partial class EditVLANView : ContentPage
{
    /// <summary>
    /// Filled from the "deviceIdentifier" navigation query parameter; it starts empty so the later
    /// lookup never receives null.
    /// </summary>
    public string DeviceIdentifier { get; set; } = string.Empty;
    private readonly CommandClasses.Interfaces.IDiscoverViewModelCommands ViewModel;
    private readonly PageHelper _helper;


    public EditVLANView(CommandClasses.Interfaces.IDiscoverViewModelCommands viewModel, ILogger<EditVLANView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(DiscoverView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        const string currentMethod = nameof(OnAppearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();
            
            // Yields so that the rest of the method runs as a continuation after OnAppearing has
            // returned to its caller.
            await Task.Yield();
            // The view model is initialised before it becomes the binding context and before the
            // network data for this device is loaded.
            ViewModel.Init(true);
            BindingContext = ViewModel;
            await ViewModel.GetNetworkAsync(DeviceIdentifier);
        }   
        catch (Exception ex)
        {
            // OnAppearing is async void, so this catch is what keeps a failed load from escaping
            // the handler.
            _helper.LogException(currentMethod, ex);
        }
    }

    protected override void OnDisappearing()
    {
        const string currentMethod = nameof(OnDisappearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        base.OnDisappearing();
        // Pairs with Init(true) in OnAppearing.
        ViewModel.Init(false);
    }

    private void Entry_IPOnly(object sender, TextChangedEventArgs e)
    {
        _helper.Entry_IPOnly(sender, e);
    }

}
