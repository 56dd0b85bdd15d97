// Stand-in for .NET MAUI Essentials (Microsoft.Maui.ApplicationModel, .DataTransfer, .Storage, .Devices):
// MainThread is one thread with its synchronization context, AppInfo reads the app's assembly, Launcher and FilePicker go through StandIn,
// Clipboard keeps its text in memory, FileSystem gives a real folder.
using System.Reflection;

namespace Microsoft.Maui.ApplicationModel
{
    /// <summary>The UI thread: one thread whose synchronization context brings every await of its work back to it.
    /// An exception that escapes its work (an async void handler's) is written to the error output.</summary>
    public static class MainThread
    {
        static readonly System.Collections.Concurrent.BlockingCollection<Action> Work = new();
        static readonly Thread Thread = Start();

        public static bool IsMainThread => System.Threading.Thread.CurrentThread == Thread;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                Work.Add(action);
        }

        public static Task InvokeOnMainThreadAsync(Action action) => InvokeOnMainThreadAsync(() =>
        {
            action();
            return Task.CompletedTask;
        });

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            var done = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await funcTask();
                    done.SetResult();
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }

        static Thread Start()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                    }
                }
            }) { IsBackground = true, Name = "Main thread" };
            thread.Start();
            return thread;
        }

        // The async void methods (OnAppearing, the commands' handlers) that have started here and not ended.
        static int _running;

        /// <summary>True, on the UI thread, when nothing is queued there and no async void method started there is still running.</summary>
        internal static bool IsIdle => Work.Count == 0 && Volatile.Read(ref _running) == 0;

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object? state) => Work.Add(() => d(state));

            public override void OperationStarted() => Interlocked.Increment(ref _running);

            public override void OperationCompleted() => Interlocked.Decrement(ref _running);
        }
    }

    public static class AppInfo
    {
        public static string VersionString => ((Microsoft.Maui.Controls.Application.Current?.GetType() ?? typeof(AppInfo)).Assembly.GetName().Version ?? new Version(1, 0, 0, 0)).ToString();
    }

    public static class Launcher
    {
        public static Task<bool> OpenAsync(Uri uri)
        {
            StandIn.Launched.Enqueue(uri);
            return Task.FromResult(true);
        }
    }
}

namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public interface IClipboard
    {
        Task SetTextAsync(string? text);
        Task<string?> GetTextAsync();
    }

    public static class Clipboard
    {
        public static IClipboard Default { get; } = new MemoryClipboard();

        public static Task SetTextAsync(string? text) => Default.SetTextAsync(text);

        public static Task<string?> GetTextAsync() => Default.GetTextAsync();

        sealed class MemoryClipboard : IClipboard
        {
            volatile string? _text;

            public Task SetTextAsync(string? text)
            {
                _text = text;
                return Task.CompletedTask;
            }

            public Task<string?> GetTextAsync() => Task.FromResult(_text);
        }
    }
}

namespace Microsoft.Maui.Storage
{
    using Microsoft.Maui.Devices;

    public interface IFileSystem
    {
        string AppDataDirectory { get; }
    }

    public static class FileSystem
    {
        public static IFileSystem Current { get; } = new FolderFileSystem();

        sealed class FolderFileSystem : IFileSystem
        {
            public string AppDataDirectory
            {
                get
                {
                    string folder = StandIn.AppDataDirectory
                        ?? Environment.GetEnvironmentVariable("MAUI_APPDATA_DIRECTORY")
                        ?? Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                            Assembly.GetEntryAssembly()?.GetName().Name ?? "MauiApp");
                    Directory.CreateDirectory(folder);
                    return folder;
                }
            }
        }
    }

    public static class FilePicker
    {
        public static Task<FileResult?> PickAsync(PickOptions? options = null) =>
            Task.FromResult(StandIn.PickedFiles.TryDequeue(out string? path) && path is not null ? new FileResult(path) : null);
    }

    public class PickOptions
    {
        public string? PickerTitle { get; set; }
        public FilePickerFileType? FileTypes { get; set; }
    }

    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
        }
    }

    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
    }
}

namespace Microsoft.Maui.Devices
{
    public readonly record struct DevicePlatform(string Name)
    {
        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform iOS { get; } = new("iOS");
        public static DevicePlatform MacCatalyst { get; } = new("MacCatalyst");
        public static DevicePlatform WinUI { get; } = new("WinUI");
    }
}
