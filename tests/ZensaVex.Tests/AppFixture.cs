using ZensaVex.Host;

namespace ZensaVex.Tests;

/// <summary>The app, started once from its own start (MauiProgram, App, AppShell) on a temporary data folder.</summary>
public sealed class AppFixture : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory("zensavex-app").FullName;
    public readonly Application Application;

    public AppFixture() => Application = Screen.Start(Folder);

    /// <summary>Waits for what the page's appearing and the commands do in the background.</summary>
    public static async Task<T> Eventually<T>(Func<T?> value, int seconds = 10) where T : class
    {
        for (var waited = 0; waited < seconds * 20; waited++)
        {
            if (value() is { } found)
                return found;
            await Task.Delay(50);
        }
        throw new TimeoutException("The screen did not get there in time.");
    }

    public static Task Until(Func<bool> condition, int seconds = 10) => Eventually(() => condition() ? "" : null, seconds);

    public void Dispose() => Directory.Delete(Folder, true);
}

[CollectionDefinition("App")]
public sealed class AppCollection : ICollectionFixture<AppFixture>;
