/*
 * A page that ties its injected view model to its own appearance. When the page appears it
 * initialises the model, binds it as the binding context and asks it for data. When the page
 * disappears it deinitialises the model. Tapping a log row copies that entry's text to the
 * clipboard and reports the entry's Id in the status text. The dump tap copies the model's full
 * data content instead. Logging goes through a PageHelper built from the injected logger.
 */
using Connect.Library;
using Connect.Library.Logging;
using ZensaVex.CommandClasses.Interfaces;

using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;


namespace ZensaVex.Views;


public partial class NetworkNodesView : ContentPage
{
    #region Private Fields

    private readonly INetworkNodesViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    #endregion

    #region Construction and Destruction

    public NetworkNodesView(INetworkNodesViewModelCommands viewModel, ILogger<NetworkNodesView> logger)
    {
        InitializeComponent();

        _helper = new PageHelper(logger);

        ViewModel = viewModel;

        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(NetworkNodesView), "Loaded");
    }

    #endregion

    #region Overrides

    protected override async void OnAppearing()
    {
        string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();
            // Yielding lets the base appearing work finish first. Init then runs before the
            // binding so bindings read an initialised model, and only after that is the data
            // requested.
            await Task.Yield();

            // Initialise the relevant ViewModel
            ViewModel.Init(true);

            // Bind the ViewModel to the View
            BindingContext = ViewModel;

            // Get the data
            ViewModel.GetData();
        }
        catch (Exception e)
        {
            // Because the handler is async void, nothing can await it, so failures are logged
            // here.
            _helper.LogException(currentMethod, e);
        }
    }

    protected override async void OnDisappearing()
    {
        string currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        base.OnDisappearing();
        await Task.Yield();

        // Deinitialise the relevant ViewModel
        ViewModel.Init(false);
    }

    #endregion

    #region Private Event Handlers

    private async void OnLogTapped(object sender, TappedEventArgs e)
    {
        // The cast assumes the handler is attached to a StackLayout whose binding context is the
        // row's item. Any other kind of item is ignored.
        var entry = ((StackLayout)sender).BindingContext;
        if (entry is LogEntry logEntry)
        {
            var logText = logEntry.ToString();
            await Clipboard.Default.SetTextAsync(logText);
            ViewModel.StatusText = string.Format(DisplayStrings.LogEntryCopiedToClipboard, logEntry.Id);
        }
    }

    private async void OnDumpTapped(object sender, EventArgs e)
    {
        // The model's full data content is copied as it currently stands.
        await Clipboard.Default.SetTextAsync(ViewModel.FullDataContent);
    }
    #endregion
}
