#pragma warning disable CS9107, CA1416
using Connect.Library;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Converters;
using ZensaVex.ViewsPartial;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class FirmwareView : ContentPage
{
    private readonly PageHelper _helper;

    #region ViewModels ...................................

    private IFirmwareViewModelCommands ViewModel { get; set; }

    #endregion ViewModels ................................

    #region Constructor ..................................

     public FirmwareView(IFirmwareViewModelCommands viewModel, ILogger<FirmwareView> logger)
    {
        InitializeComponent();

        _helper = new PageHelper(logger);

        ViewModel = viewModel;

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(FirmwareView), "Loaded");
    }

    #endregion Constructor ...............................

    #region System Overrides .............................

    /// <summary>
    /// Being async void, exceptions here cannot reach a caller, so the whole body is wrapped in a
    /// try that logs them.
    /// </summary>
    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();

            await Task.Yield();

            // This clears down any existing lists and sets DeviceId, DeviceSN, etc.
            ViewModel.Init(true);

            // If user navigates away and returns, prioritize any navigation params otherwise it resets selections to what was first loaded
            AppShell.Current.Navigating += OnNavigating;

            BindingContext = ViewModel;

            await ViewModel.GetDeviceAsync();

            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);

            await ViewModel.GetAsync();

            // Set only after GetAsync has loaded the versions; assigning the index raises
            // OnPickerSelectedIndexChanged, which copies the item into SelectedFriendlyName.
            PICKER_AvailableFirmwareVersions.SelectedIndex = ViewModel.LatestVersionIndex;
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }

    protected override void OnDisappearing()
    {
        var currentMethod = nameof(OnDisappearing);

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        // Pairs with the subscription made on every appearance; without it, each return to this
        // page would add another OnNavigating handler.
        AppShell.Current.Navigating -= OnNavigating;

        base.OnDisappearing();

        ViewModel.Init(false);
    }

    #endregion System Overrides ..........................

    #region Event Handlers ...............................

    private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
    {
        // Nothing is updated unless the binding context is the concrete FirmwareViewModel.
        if (BindingContext is FirmwareViewModel viewModel)
        {
            if (sender is Picker picker)
            {
                // SelectedItem is null when the index is -1, as after OnNavigating, so
                // SelectedFriendlyName is cleared too.
                viewModel.SelectedFriendlyName = (string?)picker.SelectedItem;
            }
        }
    }

    /// <summary>
    /// Runs when the shell navigates. This clears the selected firmware and resets the picker.
    /// </summary>
    private async void OnNavigating(object? sender, ShellNavigatingEventArgs args)
    {
        _helper.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
                               nameof(OnNavigating), args.Target.Location);

        // Lets the Navigating event return before the view model and picker are reset.
        await Task.Yield();

        ViewModel.ClearSelectedFirmware();

        // This is needed to reset the selected button, otherwise it sets it to the first one by default
        PICKER_AvailableFirmwareVersions.SelectedIndex = -1;
    }

    #endregion Event Handlers ............................
}
