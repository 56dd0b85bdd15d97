// Stand-in for .NET MAUI's Command and Command<T> (Microsoft.Maui.Controls): ICommand over delegates.
using System.Windows.Input;

namespace Microsoft.Maui.Controls;

public class Command : ICommand
{
    readonly Action<object?> _execute;
    readonly Func<object?, bool>? _canExecute;

    public Command(Action<object?> execute, Func<object?, bool>? canExecute = null)
    {
        _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        _canExecute = canExecute;
    }

    public Command(Action execute) : this(_ => execute())
    {
    }

    public Command(Action execute, Func<bool> canExecute) : this(_ => execute(), _ => canExecute())
    {
    }

    public event EventHandler? CanExecuteChanged;

    public bool CanExecute(object? parameter) => _canExecute?.Invoke(parameter) ?? true;

    public void Execute(object? parameter) => _execute(parameter);

    public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
}

public sealed class Command<T> : Command
{
    public Command(Action<T> execute)
        : base(o => { if (IsValid(o)) execute((T)o!); })
    {
    }

    public Command(Action<T> execute, Func<T, bool> canExecute)
        : base(o => { if (IsValid(o)) execute((T)o!); }, o => IsValid(o) && canExecute((T)o!))
    {
    }

    static bool IsValid(object? parameter) => parameter is T || (parameter is null && default(T) is null);
}
