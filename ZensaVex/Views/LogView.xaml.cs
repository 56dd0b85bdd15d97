/*
 * A page that shows log data from an injected view model. When it appears it calls Init(true),
 * binds the view model and requests data, passing whether a "source" query value was supplied;
 * when it disappears it calls Init(false). Tapping an entry copies its text to the clipboard and
 * reports its Id in the status text, and the dump handler copies the view model's full content.
 */
using Connect.Library;
using Connect.Library.Logging;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

[QueryProperty(nameof(Source), "source")]
public partial class LogView : ContentPage
{
    readonly ILogViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
	    // If the key is missing, Source keeps its value; a non-string value becomes an empty
	    // string.
	    if (query.TryGetValue("source", out object? source))
		    Source = source as string ?? "";
    }

    public string Source { get; set; } = string.Empty;

    public LogView(ILogViewModelCommands viewModel,
        ILogger<LogView> logger
    )
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(LogView), "Loaded");
    }

    protected override async void OnAppearing()
    {
        string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // Yields first, so the view-model work runs as a continuation after OnAppearing has
            // returned to its caller.
            await Task.Yield();
            ViewModel.Init(true);
            // Bound only after Init(true), so the bindings see the initialised view model.
            BindingContext = ViewModel;
            
            ViewModel.GetData(!string.IsNullOrEmpty(Source));

        }
        catch (Exception e)
        {
	        _helper.LogException(currentMethod, e);
        }
    }

    protected override async void OnDisappearing()
    {
      string currentMethod = nameof(OnDisappearing);
		_helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        base.OnDisappearing();
        await Task.Yield();
        ViewModel.Init(false);
    }

    async void OnLogTapped(object sender, TappedEventArgs e)
    {
	    // The sender must be a StackLayout; a context that is not a LogEntry is ignored.
	    object bindingContext = ((StackLayout)sender).BindingContext;
	    if (bindingContext is LogEntry entry)
	    {
		    string logText = entry.ToString()!;
		    await Clipboard.Default.SetTextAsync(logText);
		    ViewModel.StatusText = string.Format(DisplayStrings.LogEntryCopiedToClipboard, entry.Id);
	    }
    }

    async void OnDumpTapped(object? sender, EventArgs e)
    {
		await Clipboard.Default.SetTextAsync(ViewModel.FullDataContent);
	}
}
