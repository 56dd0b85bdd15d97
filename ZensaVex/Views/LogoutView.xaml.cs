/*
 * Page that, each time it appears, initializes its view model with true, binds to it and awaits
 * the logout, then calls Init(false) when it disappears. Errors during appearance are logged
 * rather than thrown.
 */
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;

namespace ZensaVex.Views;

[QueryProperty(nameof(Source), "source")]
public partial class LogoutView : ContentPage
{
    private readonly ILogoutViewModelCommands ViewModel;

    private readonly PageHelper _helper;

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A missing "source" key leaves Source unchanged, while a value that is not a string sets
        // it to empty.
        if (query.TryGetValue("source", out var s))
            Source = s as string ?? "";
    }

    // store it in a property for later use
    public string Source { get; set; } = string.Empty;

    public LogoutView(ILogoutViewModelCommands viewModel, ILogger<LogoutView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);

        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(LogoutView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // Yielding hands control back to the caller, so the steps below run as a later
            // continuation.
            await Task.Yield();
            ViewModel.Init(true);
            // The binding is set only after Init(true), so bindings attach to the initialized view
            // model.
            BindingContext = ViewModel;

            await ViewModel.LogoutAsync();

        }
        catch (Exception e)
        {
            // As an async void method, OnAppearing gives callers no task to observe, so failures
            // are recorded here.
            _helper.LogException(currentMethod, e);
        }
    }

    protected override async void OnDisappearing()
    {
        var currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        base.OnDisappearing();
        // Init(false) also runs after a yield, mirroring the Init(true) call in OnAppearing.
        await Task.Yield();
        ViewModel.Init(false);

    }
}
