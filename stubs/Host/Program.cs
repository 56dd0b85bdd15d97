// Stand-in for .NET MAUI's platform host: starts ZensaVex and reads typed lines in place of taps and keys.
using ZensaVex.Host;

const string Help = """
    go <route>              navigate (e.g. go //DiscoverView, go HostedConfigView, go ..)
    show [property]         the current page's bound properties, or those of one of them (a.b)
    commands                the current page's bound commands
    set <property> <value>  set a bound property (a.b.c for nested ones)
    run <command> [param]   run a bound command, with its parameter
    tap <x:Name> [times]    tap a named element (e.g. tap IMAGE_RunREST, tap IMAGE_Logo 3)
    answer yes|no           the answer to the next two-button alert
    prompt <text>|cancel    the answer to the next prompt
    pick <path>|cancel      the file the next file picker returns
    dialogs                 the alerts and prompts shown so far
    quit
    """;

Application application = Screen.Start(args.Length > 0 ? args[0] : null);
Console.WriteLine($"ZensaVex started; data in {FileSystem.Current.AppDataDirectory}. Type 'help'.");
int shownDialogs = 0;

while (application.Windows.Count > 0)
{
    await Task.Delay(300); // let the page's appearing work and the commands run
    foreach (ShownDialog dialog in StandIn.Shown.Skip(shownDialogs))
        Console.WriteLine($"  [{dialog.Title}] {dialog.Message} -> {dialog.Answer}");
    shownDialogs = StandIn.Shown.Count;
    Console.Write($"{Screen.Page?.GetType().Name}> ");
    string? line = Console.ReadLine();
    if (line is null)
        break;
    string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    string? rest = words.Length > 1 ? line.Trim()[(words[0].Length + 1)..].Trim() : null;
    try
    {
        switch (words[0].ToLowerInvariant())
        {
            case "go": await Screen.GoAsync(rest!); break;
            case "show": Console.WriteLine(string.Join(Environment.NewLine, Screen.Show(rest))); break;
            case "commands": Console.WriteLine(string.Join(" ", Screen.Commands())); break;
            case "set": Screen.Set(words[1], words.Length > 2 ? words[2] : ""); break;
            case "run": Screen.Run(words[1], words.Length > 2 ? words[2] : null); break;
            case "tap": Screen.Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1); break;
            case "answer": StandIn.AlertAnswers.Enqueue(rest is "yes" or "y" or "ok"); break;
            case "prompt": StandIn.PromptAnswers.Enqueue(rest is "cancel" ? null : rest); break;
            case "pick": StandIn.PickedFiles.Enqueue(rest is "cancel" ? null : rest); break;
            case "dialogs": Console.WriteLine(string.Join(Environment.NewLine, StandIn.Shown)); break;
            case "quit": await MainThread.InvokeOnMainThreadAsync(application.Quit); break;
            default: Console.WriteLine(Help); break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("  " + e.GetBaseException().Message);
    }
}
