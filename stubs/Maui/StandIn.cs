// Stand-in for .NET MAUI: what the platform's dialogs, file picker and launcher would answer, in queues a host or a
// test fills, and what the app showed, for them to read. The real MAUI has no such class.
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui;

/// <summary>An alert or prompt the app showed and its answer: the button pressed (alert), the text or null (prompt).</summary>
public sealed record ShownDialog(string? Title, string? Message, string? Accept, string? Cancel, string? Answer);

public static class StandIn
{
    /// <summary>Answers to two-button alerts: true = accept, false = cancel. When empty: accept.</summary>
    public static ConcurrentQueue<bool> AlertAnswers { get; } = new();

    /// <summary>Answers to prompts: the text entered, null = cancel. When empty: accept with the initial value.</summary>
    public static ConcurrentQueue<string?> PromptAnswers { get; } = new();

    /// <summary>Files picked by FilePicker.PickAsync: a full path, null = cancelled. When empty: cancelled.</summary>
    public static ConcurrentQueue<string?> PickedFiles { get; } = new();

    /// <summary>Every alert and prompt shown, in order.</summary>
    public static ConcurrentQueue<ShownDialog> Shown { get; } = new();

    /// <summary>What the app asked Launcher to open.</summary>
    public static ConcurrentQueue<Uri> Launched { get; } = new();

    /// <summary>FileSystem.Current.AppDataDirectory: this when set, else $MAUI_APPDATA_DIRECTORY, else a folder
    /// named after the entry assembly in the user's local application data.</summary>
    public static string? AppDataDirectory { get; set; }

    /// <summary>Does what the platform host does when the app starts: Application.CreateWindow, then the window's
    /// page appears (a Shell shows its first item). Application.Quit closes it again.</summary>
    public static Microsoft.Maui.Controls.Window OpenWindow(Microsoft.Maui.Controls.Application application, IActivationState? activationState = null) =>
        application.OpenWindow(activationState);

    /// <summary>Waits until what the screen set going has ended: the pages' appearing and the commands' handlers
    /// (async void methods on the UI thread), and what they queued there.</summary>
    public static async Task WaitIdleAsync(TimeSpan timeout)
    {
        var waited = System.Diagnostics.Stopwatch.StartNew();
        while (true)
        {
            var idle = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            ApplicationModel.MainThread.BeginInvokeOnMainThread(() => idle.SetResult(ApplicationModel.MainThread.IsIdle));
            if (await idle.Task)
                return;
            if (waited.Elapsed > timeout)
                throw new TimeoutException("The UI thread is still busy.");
            await Task.Delay(20);
        }
    }

    /// <summary>The services of the last MauiApp built: pages of routes and templates are made from them.</summary>
    internal static IServiceProvider? Services { get; set; }

    internal static object Create(Type type) => Services is { } services
        ? ActivatorUtilities.GetServiceOrCreateInstance(services, type)
        : Activator.CreateInstance(type)!;
}
