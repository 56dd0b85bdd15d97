namespace ZensaVex.Views;

/// <summary>
/// The route of the flyout's Exit entry: AppShell asks for confirmation and quits instead of showing it.
/// </summary>
public sealed class ExitView : ContentPage
{
}
