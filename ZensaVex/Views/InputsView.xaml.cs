using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

/// <summary>
/// The inputs and outputs of the selected device, with their live state; a point is toggled from here.
/// </summary>
public partial class InputsView : ContentPage
{
    private readonly IInputsViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public InputsView(IInputsViewModelCommands viewModel, ILogger<InputsView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(InputsView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        const string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // Init(true) and the binding run only after the yield, so the page is shown before
            // loading begins.
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            await ViewModel.GetDeviceAsync();
            // The ! only silences the nullable warning. A null SelectedDevice still reaches
            // SetDevice.
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice!);
            ViewModel.GetInitialInputsOutputsAsync();
            await ViewModel.GetInputsOutputsAsync();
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
