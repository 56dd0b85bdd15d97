/*
 * A page that drives an injected view model through its appearance lifecycle. On appearing it
 * calls Init(true), binds to the view model, loads the selected device into the header control,
 * then fetches its data; on disappearing it calls Init(false). Both handlers are async void, so
 * they log exceptions instead of letting them escape.
 */
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
namespace ZensaVex.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WiegandFormatsView : ContentPage
{
    private readonly IWiegandViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    //-------------------------------------------------------------------------
    public WiegandFormatsView(
        IWiegandViewModelCommands viewModel,
        ILogger<WiegandFormatsView> logger)
    {
        InitializeComponent();

        _helper = new PageHelper(logger);

        ViewModel = viewModel;

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
            nameof(WiegandFormatsView),
            "Loaded"
        );
    }
    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();

            // Returns control to the caller, so the rest of this method runs in a later
            // continuation.
            await Task.Yield();

            ViewModel.Init(true);

            BindingContext = ViewModel;

            await ViewModel.GetDeviceAsync();
            // Reads SelectedDevice only after GetDeviceAsync has completed.
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);

            await ViewModel.GetAsync();
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }
    protected override async void OnDisappearing()
    {
        var currentMethod = nameof(OnDisappearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnDisappearing();

            await Task.Yield();

            ViewModel.Init(false);
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }
}
