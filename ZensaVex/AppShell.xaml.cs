/*
 * Sets up the shell: it binds and fills the custom flyout list, registers page routes, publishes
 * TabVisible through Global and subscribes to Navigating. The navigating handler acts only on
 * navigation raised by a shell item change. It asks for confirmation before quitting on the exit
 * route, and it replaces relative routes not found under any FlyoutItem with an absolute
 * navigation. TabVisible hides or shows a flyout item or tab by automation id and keeps the custom
 * list in step.
 */
using Connect.Library;
using Microsoft.Maui.Controls;

namespace ZensaVex
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            // InitializeComponent must run first so that FLYOUT_NavList exists and Items holds the
            // items that RefreshFlyoutNavItems reads.
            InitializeComponent();
            FLYOUT_NavList.ItemsSource = _flyoutNavItems;
            RefreshFlyoutNavItems();

            // Registering each view under its type name lets GoToAsync resolve these pages by
            // name.
            Routing.RegisterRoute(nameof(Views.BulkOutboundView), typeof(Views.BulkOutboundView));
            Routing.RegisterRoute(nameof(Views.CertificateView), typeof(Views.CertificateView));
            Routing.RegisterRoute(nameof(Views.DeviceStatusView), typeof(Views.DeviceStatusView));
            Routing.RegisterRoute(nameof(Views.DiagnosticsView), typeof(Views.DiagnosticsView));
            Routing.RegisterRoute(nameof(Views.EditVLANView), typeof(Views.EditVLANView));
            Routing.RegisterRoute(nameof(Views.EventsView), typeof(Views.EventsView));
            Routing.RegisterRoute(nameof(Views.FirmwareView), typeof(Views.FirmwareView));
            Routing.RegisterRoute(nameof(Views.HostedConfigView), typeof(Views.HostedConfigView));
            Routing.RegisterRoute(nameof(Views.InputsView), typeof(Views.InputsView));
            Routing.RegisterRoute(nameof(Views.InspectionView), typeof(Views.InspectionView));
            Routing.RegisterRoute(nameof(Views.LogView), typeof(Views.LogView));
            Routing.RegisterRoute(nameof(Views.NetworkInfoView), typeof(Views.NetworkInfoView));
            Routing.RegisterRoute(nameof(Views.NetworkNodesView), typeof(Views.NetworkNodesView));
            Routing.RegisterRoute(nameof(Views.ReaderView), typeof(Views.ReaderView));
            Routing.RegisterRoute(nameof(Views.SettingsView), typeof(Views.SettingsView));
            Routing.RegisterRoute(nameof(Views.WiegandFormatsView), typeof(Views.WiegandFormatsView));

    // Stores TabVisible on Global so code outside the shell can toggle a page's visibility.
    Global.TabVisible = TabVisible;
    Navigating += OnNavigating;

    }

    private async void OnNavigating(object? sender, ShellNavigatingEventArgs e)
    {
        // Parsing location to get the target route, since e.Target.Location is an absolute URI string like "//LoginView" or "//ExitView"
        string locationString = e.Target.Location.OriginalString;
        // For example "//LoginView" splits into "", "" and "LoginView"; a trailing slash would
        // leave an empty last part, which is handled further down.
        string[] locationParts = locationString.Split('/', StringSplitOptions.None);
        string targetRoute = locationParts.LastOrDefault() ?? string.Empty;
        
        if (string.Equals(targetRoute, nameof(Views.ExitView), StringComparison.OrdinalIgnoreCase) &&
            e.Source == ShellNavigationSource.ShellItemChanged)
        {
            // Cancel is called before the first await, because this async void handler hands
            // control back to the shell at that await.
            e.Cancel();
            bool confirm = await DisplayAlertAsync(DisplayStrings.ExitApplication, DisplayStrings.ConfirmExit, DisplayStrings.Yes, DisplayStrings.No);
            if (confirm)
            {
                Application.Current?.Quit();
            }
            return;
        }

        // Only intercept flyout-driven navigation, not user or code navigation
        if (e.Source != ShellNavigationSource.ShellItemChanged)
        {
            return;
        }

        // Allow programmatic "//" absolute routes to pass through unchanged
        if (locationString.StartsWith("//", StringComparison.Ordinal))
        {
            return;
        }

        if (string.IsNullOrEmpty(targetRoute))
        {
            return;
        }

        // Check if any ShellContent under a FlyoutItem has a matching route
        bool routeFound = Items.OfType<FlyoutItem>()
            .SelectMany(fi => fi.Items)
            .Any(section => section.Items.Any(content => content.Route == targetRoute));

        if (routeFound)
        {
            return;
        }

        // Route not found in flyout — re-route through absolute navigation
        ShellNavigatingDeferral deferral = e.GetDeferral();
        e.Cancel();
        await Shell.Current.GoToAsync($"//{targetRoute}").ContinueWith(t => deferral.Complete());
    }

    /// <summary>
    /// Flyout items are searched first, matching a ShellContent's AutomationId case-insensitively;
    /// the first match hides or shows its whole FlyoutItem and ends the search. Only without such a
    /// match is a tab in the first TabBar matched, by its current content's AutomationId.
    /// </summary>
    public void TabVisible(string id, bool isVisible)
    {
            foreach (var item in Items.OfType<FlyoutItem>())
            {
                foreach (var fi in item.Items)
                {
                    if (fi.Items.FirstOrDefault(c => string.Equals(c.AutomationId, id, StringComparison.OrdinalIgnoreCase)) != null)
                    {
                        Shell.SetFlyoutItemIsVisible(item, isVisible);
                            // The custom list is a filtered copy of the flyout items, so it must
                            // be rebuilt to reflect the changed visibility.
                            RefreshFlyoutNavItems();
                        return;
                    }
                }
            }

        var tabBar = Items.OfType<TabBar>().FirstOrDefault();
        if (tabBar == null) return;

        var tab = tabBar.Items.FirstOrDefault(sc => string.Equals(sc.CurrentItem?.AutomationId, id, StringComparison.OrdinalIgnoreCase));
        if (tab == null) return;

        tab.IsVisible = isVisible;
    }
}
}
