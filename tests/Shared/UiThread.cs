using System.Collections.Concurrent;

namespace Connect.Tests;

/// <summary>Runs async code as the app's UI thread runs it: every continuation comes back to one thread.</summary>
public static class UiThread
{
    public static void Run(Func<Task> action)
    {
        var previous = SynchronizationContext.Current;
        var context = new Context();
        SynchronizationContext.SetSynchronizationContext(context);
        try
        {
            var task = action();
            task.ContinueWith(_ => context.Queue.CompleteAdding(), TaskScheduler.Default);
            foreach (var (callback, state) in context.Queue.GetConsumingEnumerable())
                callback(state);
            task.GetAwaiter().GetResult();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    sealed class Context : SynchronizationContext
    {
        public readonly BlockingCollection<(SendOrPostCallback, object?)> Queue = [];

        public override void Post(SendOrPostCallback d, object? state)
        {
            try
            {
                Queue.Add((d, state));
            }
            catch (InvalidOperationException)
            {
                base.Post(d, state);
            }
        }
    }
}
