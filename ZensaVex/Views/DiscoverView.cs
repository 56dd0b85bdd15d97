using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

#if WINDOWS
using Microsoft.UI.Xaml.Input;
#endif

namespace ZensaVex.Views;

#region Partial Classes

public partial class DiscoverView : ContentPage
{
    private readonly IDiscoverViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public DiscoverView(IDiscoverViewModelCommands viewModel, ILogger<DiscoverView> logger)
    {
        InitializeComponent();

        _helper = new PageHelper(logger);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(DiscoverView), "Loaded");

        ViewModel = viewModel;
    }

    protected async override void OnAppearing()
    {
        string CurrentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", CurrentMethod);
        try
        {
            base.OnAppearing();
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            await ViewModel.GetAsync();
        }
        catch (Exception ex)
        {
            _helper.LogException(CurrentMethod, ex);
        }
    }

    protected override void OnDisappearing()
    {
        string CurrentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", CurrentMethod);
        base.OnDisappearing();
        ViewModel.Init(false);
    }

    private void Entry_IPOnly(object sender, TextChangedEventArgs e)
    {
        _helper.Entry_IPOnly(sender, e);
    }

    private void OnLabelTapped(object sender, TappedEventArgs e)
    {
        var id = _helper.GetAutomationId(sender);
        switch (id)
        {
            case "IRD":
                CHECKBOX_IncludedRememberedDevices.IsChecked = !CHECKBOX_IncludedRememberedDevices.IsChecked;
                break;
            case "ORD":
                CHECKBOX_OnlyRememberedDevices.IsChecked = !CHECKBOX_OnlyRememberedDevices.IsChecked;
                break;
            default:
                ViewModel.TapNetworkAsync(id);
                break;
        };
    }
}

#endregion Partial Classes
