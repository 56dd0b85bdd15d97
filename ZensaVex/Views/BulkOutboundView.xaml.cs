/*
 * A content page for bulk outbound settings: it flags the injected view model as bulk mode, then
 * initializes and binds it each time the page appears. It also fills the primary and secondary
 * address entries from app settings, deinitializes the view model when the page disappears, and
 * passes entry text changes to the shared page helper.
 */
using System;
using System.Threading.Tasks;
using Connect.Library;
using ZensaVex.CommandClasses;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.ViewsPartial;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class BulkOutboundView : ContentPage
{
    private readonly IHostedConfigViewModelCommands ViewModel;
    private PageHelper _helper;

    public BulkOutboundView(IHostedConfigViewModelCommands viewModel, ILogger<BulkOutboundView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        // Set at construction, so bulk mode is already in place before the first Init(true) call.
        viewModel.BulkMode = true;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(BulkOutboundView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // The rest runs as a later continuation, and the try block catches its failures
            // because an async void method has no task to carry them.
            await Task.Yield();
            ViewModel.Init(true);
            // Bound after Init, so bindings read the initialized state.
            BindingContext = ViewModel;
            ENTRY_PrimaryAddress.Text = AppSettings.LocalPrimaryAddress;
            ENTRY_SecondaryAddress.Text = AppSettings.LocalSecondaryAddress;
        }
        catch (Exception e)
        {
            _helper.LogException(currentMethod, e);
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
            // Pairs with Init(true) in OnAppearing, so each appearance has a matching teardown.
            ViewModel.Init(false);
        }
        catch (Exception e)
        {
            _helper.LogException(currentMethod, e);
        }
    }

    /// <summary>
    /// Text-changed handler whose filtering lives in the page helper.
    /// </summary>
    private void Entry_IPOrHostOnly(object sender, TextChangedEventArgs e)
    {
        _helper.Entry_IPOrHostOnly(sender, e);
    }
}
