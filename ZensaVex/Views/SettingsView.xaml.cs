using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.ViewsPartial;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class SettingsView : ContentPage
{
    private readonly ISettingsViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public SettingsView(ISettingsViewModelCommands viewModel, ILogger<SettingsView> logger)
    {
        InitializeComponent();
        ViewModel = viewModel;

        // Initialize page helper and log construction
        _helper = new PageHelper(logger);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(SettingsView), "Loaded");
    }

    #region Events
    /// <summary>
    /// Page is loaded and displayed to the user
    /// </summary>
    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        // This is async void, so an exception escaping here would not reach the caller and could
        // end the app; everything after the log line is caught and logged instead.
        try
        {
            base.OnAppearing();
            await Task.Yield();  // Let the UI finish painting
            ViewModel.Init(true);

            // Set only after Init(true), so the bindings first read the initialized state;
            // GetAsync then loads data while the page is shown.
            BindingContext = ViewModel;
            await ViewModel.GetAsync();

        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }

    /// <summary>
    /// User navigated away from the page
    /// </summary>
    protected override async void OnDisappearing()
    {
        var currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        base.OnDisappearing();
        await Task.Yield();  // Let the UI finish painting
        // Runs after the yield, once the page is already gone from view.
        ViewModel.Init(false);
    }

    /// <summary>
    /// Remove all but numbers from numeric text boxes
    /// </summary>
    private void Entry_NumericOnly(object sender, TextChangedEventArgs e)
    {
        // Remove all but numbers from text boxes
        _helper.Entry_NumericOnly(sender, e);
    }
    #endregion
}
