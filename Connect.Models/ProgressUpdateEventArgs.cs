/*
 * Event data carrying one progress value as a double.
 */
namespace Connect.Models;

public sealed class ProgressUpdateEventArgs : EventArgs
{
    public ProgressUpdateEventArgs(double progress)
    {
        Progress = progress;
    }

    public double Progress { get; }
}
