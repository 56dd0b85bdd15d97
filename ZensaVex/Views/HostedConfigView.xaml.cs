using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.ViewsPartial;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

#region Page

/// <summary>
/// A view for displaying and configuring the outbound connection settings for a device.
/// </summary>
public partial class HostedConfigView : ContentPage
{
    #region Var, Prop, Constructor

    private readonly IHostedConfigViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    /// <summary>
    /// Initializes a new instance of the <see cref="HostedConfigView"/> class.
    /// </summary>
    public HostedConfigView(IHostedConfigViewModelCommands viewModel, ILogger<HostedConfigView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(HostedConfigView), "Loaded");
    }
    #endregion

    #region Events

    /// <summary>
    /// Page is displayed: the configuration is read from the selected device.
    /// </summary>
    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        // OnAppearing is async void, so an exception escaping it would go to the UI dispatcher
        // instead of a caller. This catch logs it.
        try
        {
            base.OnAppearing();
            // Yielding hands control back to the dispatcher, so the page finishes appearing before
            // the view model starts loading.
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            // The device is fetched first because the header and the configuration read below both
            // use SelectedDevice.
            await ViewModel.GetDeviceAsync();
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
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", nameof(OnDisappearing));
        base.OnDisappearing();
        await Task.Yield();
        ViewModel.Init(false);
    }

    #endregion

    #region UI Methods
    /// <summary>
    /// Validates that the entry contains only numeric characters.
    /// Used for port and retry interval validation.
    /// </summary>
    private void Entry_NumericOnly(object? sender, TextChangedEventArgs e)
    {
        _helper.Entry_NumericOnly(sender!, e);
    }
    #endregion
}
#endregion
