// Stand-in for .NET MAUI Shell navigation (Microsoft.Maui.Controls): Shell items and routes, GoToAsync with
// Navigating (cancel, deferral) and Navigated, pages made through the app's services, query attributes, appearing
// and disappearing, ".." back. No flyout or tab bar is drawn.
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Microsoft.Maui.Controls;

public class Shell : Page
{
    public static readonly BindableProperty FlyoutIsPresentedProperty = BindableProperty.Create(nameof(FlyoutIsPresented), typeof(bool), typeof(Shell), false);
    public static readonly BindableProperty FlyoutItemIsVisibleProperty = BindableProperty.Create("FlyoutItemIsVisible", typeof(bool), typeof(Shell), true);
    public static readonly BindableProperty NavBarIsVisibleProperty = BindableProperty.Create("NavBarIsVisible", typeof(bool), typeof(Shell), true);

    // Pages pushed (registered routes) over the current ShellContent's page.
    readonly List<Page> _stack = new();

    public Shell() => Items = new ShellElementCollection<ShellItem>(item => CurrentItem ??= item);

    public static Shell? Current => Application.Current?.Windows.FirstOrDefault()?.Page as Shell;

    public static void SetFlyoutItemIsVisible(BindableObject obj, bool isVisible) => obj.SetValue(FlyoutItemIsVisibleProperty, isVisible);

    public IList<ShellItem> Items { get; }

    public ShellItem? CurrentItem { get; private set; }

    public bool FlyoutIsPresented { get => (bool)GetValue(FlyoutIsPresentedProperty)!; set => SetValue(FlyoutIsPresentedProperty, value); }

    ShellContent? CurrentContent => CurrentItem?.CurrentItem?.CurrentItem;

    public Page? CurrentPage
    {
        get
        {
            ShellContent? content;
            lock (_stack)
            {
                if (_stack.Count > 0)
                    return _stack[^1];
                content = CurrentContent;
            }
            return content?.GetOrCreatePage();
        }
    }

    public ShellNavigationState CurrentState
    {
        get
        {
            lock (_stack)
            {
                return new ShellNavigationState("//" + string.Join("/",
                    new[] { CurrentContent?.Route }.Concat(_stack.Select(page => Routing.GetRoute(page.GetType())))));
            }
        }
    }

    public event EventHandler<ShellNavigatingEventArgs>? Navigating;

    public event EventHandler<ShellNavigatedEventArgs>? Navigated;

    public Task GoToAsync(ShellNavigationState state) => GoToAsync(state, true, null);

    public Task GoToAsync(ShellNavigationState state, bool animate) => GoToAsync(state, animate, null);

    public Task GoToAsync(ShellNavigationState state, ShellNavigationQueryParameters shellNavigationQueryParameters) =>
        GoToAsync(state, true, shellNavigationQueryParameters);

    public async Task GoToAsync(ShellNavigationState state, bool animate, ShellNavigationQueryParameters? shellNavigationQueryParameters)
    {
        string location = state.Location.OriginalString;
        string path = location;
        var query = new Dictionary<string, object>();
        int queryStart = location.IndexOf('?');
        if (queryStart >= 0)
        {
            path = location[..queryStart];
            foreach (string pair in location[(queryStart + 1)..].Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] keyValue = pair.Split('=', 2);
                query[Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
            }
        }
        if (shellNavigationQueryParameters is not null)
        {
            foreach (KeyValuePair<string, object> parameter in shellNavigationQueryParameters)
                query[parameter.Key] = parameter.Value;
        }

        // Where to: ".." pops; "//route" (or a route that names no registered page) switches to that ShellContent;
        // the routes after it are registered pages, pushed.
        bool pop = path == "..";
        ShellContent? content = null;
        string[] pushes = [];
        if (pop)
        {
            lock (_stack)
            {
                if (_stack.Count == 0)
                    return;
            }
        }
        else
        {
            string[] segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
                throw new ArgumentException($"unable to figure out route for: {location}", nameof(state));
            int first = 0;
            if (path.StartsWith("//", StringComparison.Ordinal) || !Routing.IsRegistered(segments[0]))
            {
                content = FindContent(segments[0]) ?? throw new ArgumentException($"unable to figure out route for: {location}", nameof(state));
                first = 1;
            }
            pushes = segments[first..];
            foreach (string route in pushes)
            {
                if (!Routing.IsRegistered(route))
                    throw new ArgumentException($"unable to figure out route for: {location}", nameof(state));
            }
        }

        ShellNavigationSource source =
            pop ? ShellNavigationSource.Pop
            : content is null ? ShellNavigationSource.Push
            : content.Section!.Item != CurrentItem ? ShellNavigationSource.ShellItemChanged
            : content.Section != CurrentItem!.CurrentItem ? ShellNavigationSource.ShellSectionChanged
            : content != CurrentContent ? ShellNavigationSource.ShellContentChanged
            : ShellNavigationSource.PopToRoot;

        ShellNavigationState previous = CurrentState;
        var args = new ShellNavigatingEventArgs(previous, state, source, true);
        Navigating?.Invoke(this, args);
        await args.DeferralTask;
        if (args.Cancelled)
            return;

        Page? oldPage = CurrentPage;
        lock (_stack)
        {
            if (pop && _stack.Count > 0)
                _stack.RemoveAt(_stack.Count - 1);
            if (content is not null)
            {
                _stack.Clear();
                content.Section!.CurrentItem = content;
                content.Section.Item!.CurrentItem = content.Section;
                CurrentItem = content.Section.Item;
            }
        }
        foreach (string route in pushes)
        {
            Page page = Routing.CreatePage(route);
            lock (_stack)
            {
                _stack.Add(page);
            }
        }

        Page? newPage = CurrentPage;
        if (newPage is not null && query.Count > 0)
            ApplyQueryAttributes(newPage, query);
        if (!ReferenceEquals(oldPage, newPage))
        {
            oldPage?.SendDisappearing();
            newPage?.SendAppearing();
        }
        Navigated?.Invoke(this, new ShellNavigatedEventArgs(previous, CurrentState, source));
    }

    internal override void SendAppearing()
    {
        base.SendAppearing();
        CurrentPage?.SendAppearing();
    }

    internal override void SendDisappearing()
    {
        CurrentPage?.SendDisappearing();
        base.SendDisappearing();
    }

    ShellContent? FindContent(string route) => Items
        .SelectMany(item => item.Items)
        .SelectMany(section => section.Items)
        .FirstOrDefault(content => content.Route == route);

    // As MAUI does: IQueryAttributable on the page and on its binding context, then [QueryProperty] properties.
    static void ApplyQueryAttributes(object target, IDictionary<string, object> query)
    {
        if (target is IQueryAttributable attributable)
            attributable.ApplyQueryAttributes(query);
        if (target is BindableObject { BindingContext: { } context } && !ReferenceEquals(context, target))
            ApplyQueryAttributes(context, query);
        foreach (QueryPropertyAttribute attribute in target.GetType().GetCustomAttributes<QueryPropertyAttribute>(true))
        {
            if (query.TryGetValue(attribute.QueryId, out object? value)
                && target.GetType().GetProperty(attribute.Name) is { CanWrite: true, SetMethod.IsPublic: true } property)
            {
                property.SetValue(target, value);
            }
        }
    }
}

public static class Routing
{
    static readonly ConcurrentDictionary<string, Type> s_routes = new();

    public static void RegisterRoute(string route, Type type)
    {
        if (s_routes.TryGetValue(route, out Type? existing) && existing != type)
            throw new ArgumentException($"Duplicated Route: \"{route}\"");
        s_routes[route] = type;
    }

    internal static bool IsRegistered(string route) => s_routes.ContainsKey(route);

    internal static Page CreatePage(string route) => (Page)StandIn.Create(s_routes[route]);

    internal static string? GetRoute(Type type) => s_routes.FirstOrDefault(entry => entry.Value == type).Key;
}

public abstract class BaseShellItem : Element
{
    public string Title { get; set; } = "";
    public string? Route { get; set; }
    public ImageSource? FlyoutIcon { get; set; }
    public bool IsVisible { get; set; } = true;
    public bool FlyoutItemIsVisible { get => (bool)GetValue(Shell.FlyoutItemIsVisibleProperty)!; set => SetValue(Shell.FlyoutItemIsVisibleProperty, value); }
}

public class ShellItem : BaseShellItem
{
    public ShellItem() => Items = new ShellElementCollection<ShellSection>(section =>
    {
        section.Item = this;
        CurrentItem ??= section;
    });

    public IList<ShellSection> Items { get; }

    public ShellSection? CurrentItem { get; set; }

    public static implicit operator ShellItem(ShellSection shellSection)
    {
        var item = new ShellItem { Route = shellSection.Route };
        item.Items.Add(shellSection);
        return item;
    }

    public static implicit operator ShellItem(ShellContent shellContent) => (ShellSection)shellContent;
}

public class FlyoutItem : ShellItem
{
}

public class TabBar : ShellItem
{
}

public class ShellSection : BaseShellItem
{
    public ShellSection() => Items = new ShellElementCollection<ShellContent>(content =>
    {
        content.Section = this;
        CurrentItem ??= content;
    });

    internal ShellItem? Item { get; set; }

    public IList<ShellContent> Items { get; }

    public ShellContent? CurrentItem { get; set; }

    public static implicit operator ShellSection(ShellContent shellContent)
    {
        var section = new ShellSection { Route = shellContent.Route };
        section.Items.Add(shellContent);
        return section;
    }
}

public class ShellContent : BaseShellItem
{
    Page? _page;

    internal ShellSection? Section { get; set; }

    public DataTemplate? ContentTemplate { get; set; }

    // Made once, as MAUI keeps a ShellContent's page.
    internal Page GetOrCreatePage()
    {
        lock (this)
        {
            return _page ??= (Page)(ContentTemplate ?? throw new InvalidOperationException($"ShellContent {Route} has no ContentTemplate.")).CreateContent();
        }
    }
}

sealed class ShellElementCollection<T>(Action<T> added) : Collection<T>
{
    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        added(item);
    }
}

public class ShellNavigationState
{
    public ShellNavigationState(string location) => Location = new Uri(location, UriKind.RelativeOrAbsolute);

    public ShellNavigationState(Uri location) => Location = location;

    public Uri Location { get; }

    public static implicit operator ShellNavigationState(string location) => new(location);

    public static implicit operator ShellNavigationState(Uri uri) => new(uri);
}

public enum ShellNavigationSource
{
    Unknown,
    Push,
    Pop,
    PopToRoot,
    Insert,
    Remove,
    ShellItemChanged,
    ShellSectionChanged,
    ShellContentChanged,
}

public class ShellNavigationQueryParameters : Dictionary<string, object>
{
}

public class ShellNavigatingEventArgs(ShellNavigationState current, ShellNavigationState target, ShellNavigationSource source, bool canCancel) : EventArgs
{
    readonly object _lock = new();
    TaskCompletionSource? _deferrals;
    int _pending;

    public ShellNavigationState Current { get; } = current;
    public ShellNavigationState Target { get; } = target;
    public ShellNavigationSource Source { get; } = source;
    public bool CanCancel { get; } = canCancel;
    public bool Cancelled { get; private set; }

    public bool Cancel()
    {
        if (!CanCancel)
            return false;
        Cancelled = true;
        return true;
    }

    public ShellNavigatingDeferral GetDeferral()
    {
        lock (_lock)
        {
            _deferrals ??= new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            _pending++;
        }
        return new ShellNavigatingDeferral(() =>
        {
            lock (_lock)
            {
                if (--_pending == 0)
                    _deferrals.SetResult();
            }
        });
    }

    // Completes when every deferral taken while Navigating was raised is complete.
    internal Task DeferralTask
    {
        get
        {
            lock (_lock)
            {
                return _deferrals?.Task ?? Task.CompletedTask;
            }
        }
    }
}

public sealed class ShellNavigatingDeferral
{
    Action? _completed;

    internal ShellNavigatingDeferral(Action completed) => _completed = completed;

    public void Complete() => Interlocked.Exchange(ref _completed, null)?.Invoke();
}

public class ShellNavigatedEventArgs(ShellNavigationState previous, ShellNavigationState current, ShellNavigationSource source) : EventArgs
{
    public ShellNavigationState Previous { get; } = previous;
    public ShellNavigationState Current { get; } = current;
    public ShellNavigationSource Source { get; } = source;
}

public interface IQueryAttributable
{
    void ApplyQueryAttributes(IDictionary<string, object> query);
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class QueryPropertyAttribute(string name, string queryId) : Attribute
{
    public string Name { get; } = name;
    public string QueryId { get; } = queryId;
}
