// Stand-in for .NET MAUI's platform host and renderer: what a person does on the screen, done on the running app
// through its shell and the current page's binding context (there is no rendering and no binding engine).
using System.Collections;
using System.Reflection;
using System.Windows.Input;

namespace ZensaVex.Host;

public static class Screen
{
    /// <summary>Starts the app as MAUI's host does: MauiProgram, then App from DI, then its window (AppShell).</summary>
    public static Application Start(string? dataDirectory = null)
    {
        if (dataDirectory is not null)
            StandIn.AppDataDirectory = dataDirectory;
        MauiApp app = MauiProgram.CreateMauiApp();
        Services = app.Services;
        Application? application = null;
        OnMainThread(() =>
        {
            application = app.Services.GetRequiredService<Application>();
            StandIn.OpenWindow(application);
        });
        return application!;
    }

    public static IServiceProvider Services { get; private set; } = null!;

    public static Page? Page => Shell.Current?.CurrentPage;

    public static object? Model => Page?.BindingContext;

    public static Task GoAsync(string route) => MainThread.InvokeOnMainThreadAsync(() => Shell.Current!.GoToAsync(route));

    /// <summary>What the screen does, it does on the UI thread.</summary>
    static void OnMainThread(Action action) => MainThread.InvokeOnMainThreadAsync(action).GetAwaiter().GetResult();

    /// <summary>The readable properties and their values of the binding context, or of an object it holds ("A.B").</summary>
    public static IEnumerable<string> Show(string? path = null) => Resolve(path) switch
    {
        null => [],
        var value when value is string or ValueType => [Describe(value)],
        IEnumerable items => items.Cast<object?>().Select(Item)!,
        var model => Properties(model),
    };

    static IEnumerable<string> Properties(object model) => model.GetType()
        .GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.GetIndexParameters().Length == 0 && !typeof(ICommand).IsAssignableFrom(p.PropertyType))
        .Select(p => $"{p.Name} = {Describe(Try(() => p.GetValue(model)))}");

    /// <summary>The bound commands of the binding context.</summary>
    public static IEnumerable<string> Commands() => Model is not { } model ? [] : model.GetType()
        .GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType)).Select(p => p.Name);

    /// <summary>Sets a bound property, e.g. "UserLoginData.UserName", as an entry, switch or picker would.</summary>
    public static void Set(string path, string value) => OnMainThread(() =>
    {
        object target = Model ?? throw new InvalidOperationException("The page has no binding context.");
        string[] names = path.Split('.');
        foreach (string name in names[..^1])
            target = Property(target, name).GetValue(target) ?? throw new InvalidOperationException($"{name} is null.");
        PropertyInfo property = Property(target, names[^1]);
        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        property.SetValue(target, type.IsEnum ? Enum.Parse(type, value, true) : Convert.ChangeType(value, type));
    });

    /// <summary>Runs a bound command, as a button with that Command and CommandParameter would.</summary>
    public static void Run(string command, string? parameter = null) => OnMainThread(() =>
    {
        object model = Model ?? throw new InvalidOperationException("The page has no binding context.");
        var target = (ICommand?)Property(model, command).GetValue(model) ?? throw new InvalidOperationException($"{command} is not set.");
        if (target.CanExecute(parameter))
            target.Execute(parameter);
    });

    /// <summary>Taps an element of the page by its x:Name, as a finger would: its tap recognizers raise Tapped with it
    /// as the sender, once a tap.</summary>
    public static void Tap(string name, int times = 1) => OnMainThread(() =>
    {
        Page page = Page ?? throw new InvalidOperationException("No page is shown.");
        var view = page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)?.GetValue(page) as View
            ?? throw new InvalidOperationException($"{page.GetType().Name} has no element {name}.");
        for (var tap = 0; tap < times; tap++)
        {
            foreach (TapGestureRecognizer recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                recognizer.SendTapped(view);
        }
    });

    static object? Resolve(string? path)
    {
        object? target = Model;
        foreach (string name in (path ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries))
            target = target is null ? null : Property(target, name).GetValue(target);
        return target;
    }

    static PropertyInfo Property(object target, string name) =>
        target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
        ?? throw new InvalidOperationException($"{target.GetType().Name} has no property {name}.");

    static object? Try(Func<object?> get)
    {
        try { return get(); }
        catch (Exception e) { return e.GetBaseException().Message; }
    }

    static string Describe(object? value) => value switch
    {
        null => "null",
        string text => $"\"{text}\"",
        IEnumerable items => $"[{string.Join(", ", items.Cast<object?>().Take(20).Select(Item))}]",
        _ => value.ToString() ?? "",
    };

    // An item as a list shows it, with the Id that a tap on it passes as the command's parameter.
    static string? Item(object? item) => item switch
    {
        Connect.Models.Entities.LabelValue pair => $"{pair.Label} {pair.Value}",
        _ when item?.GetType().GetProperty("Id") is { } id => $"{item} (Id {id.GetValue(item)})",
        _ => item?.ToString(),
    };
}
