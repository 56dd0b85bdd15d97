// Stand-in for .NET MAUI's Application, Window and pages (Microsoft.Maui.Controls): pages appear and disappear as
// the app opens windows and navigates; alerts and prompts answer from StandIn's queues and are recorded there.
namespace Microsoft.Maui.Controls;

public class Application : Element
{
    readonly List<Window> _windows = new();

    public Application() => Current = this;

    public static Application? Current { get; set; }

    public IReadOnlyList<Window> Windows => _windows;

    public ResourceDictionary Resources { get; set; } = new();

    protected virtual Window CreateWindow(IActivationState? activationState) =>
        throw new NotImplementedException("Either set MainPage or override CreateWindow.");

    // What the platform does when the app starts (StandIn.OpenWindow): creates the window and shows its page.
    internal Window OpenWindow(IActivationState? activationState)
    {
        Window window = CreateWindow(activationState);
        _windows.Add(window);
        window.Page?.SendAppearing();
        return window;
    }

    public void Quit()
    {
        foreach (Window window in _windows)
            window.Page?.SendDisappearing();
        _windows.Clear();
    }
}

public class Window : Element
{
    public Window(Page page) => Page = page;

    public Page? Page { get; set; }
}

public class Page : VisualElement
{
    public string? Title { get; set; }

    protected virtual void OnAppearing()
    {
    }

    protected virtual void OnDisappearing()
    {
    }

    internal virtual void SendAppearing() => OnAppearing();

    internal virtual void SendDisappearing() => OnDisappearing();

    public Task DisplayAlertAsync(string? title, string? message, string? cancel)
    {
        StandIn.Shown.Enqueue(new ShownDialog(title, message, null, cancel, cancel));
        return Task.CompletedTask;
    }

    public Task<bool> DisplayAlertAsync(string? title, string? message, string? accept, string? cancel)
    {
        bool accepted = !StandIn.AlertAnswers.TryDequeue(out bool answer) || answer;
        StandIn.Shown.Enqueue(new ShownDialog(title, message, accept, cancel, accepted ? accept : cancel));
        return Task.FromResult(accepted);
    }

    public Task<string?> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel",
        string? placeholder = null, int maxLength = -1, string initialValue = "")
    {
        string? text = StandIn.PromptAnswers.TryDequeue(out string? answer) ? answer : initialValue;
        if (text is not null && maxLength >= 0 && text.Length > maxLength)
            text = text[..maxLength];
        StandIn.Shown.Enqueue(new ShownDialog(title, message, accept, cancel, text));
        return Task.FromResult(text);
    }
}

public class ContentPage : Page
{
    public View? Content { get; set; }
}
