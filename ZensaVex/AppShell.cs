/*
 * Feeds a custom flyout list: each visible FlyoutItem becomes a FlyoutNavItem in an observable
 * collection that the list displays. Selecting an entry closes the flyout, then either asks to
 * quit the app, when the entry's route is the exit view, or navigates to that route as an absolute
 * shell route.
 */
using Connect.Library;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.Collections.ObjectModel;

namespace ZensaVex
{
    public partial class AppShell : Shell
    {
        /// <summary>
        /// The same instance is cleared and refilled rather than replaced, because the constructor
        /// binds the list's ItemsSource to this instance once.
        /// </summary>
        private readonly ObservableCollection<FlyoutNavItem> _flyoutNavItems = new();

        /// <summary>
        /// Re-populates the CollectionView with the current set of visible FlyoutItems.
        /// </summary>
        private void RefreshFlyoutNavItems()
        {
            _flyoutNavItems.Clear();
            foreach (var item in BuildFlyoutNavItems())
            {
                _flyoutNavItems.Add(item);
            }
        }

        /// <summary>
        /// Route is the route of the first ShellContent of the first section, or empty when the
        /// item has no section or content; a null title becomes an empty string.
        /// </summary>
        private IEnumerable<FlyoutNavItem> BuildFlyoutNavItems() =>
            Items.OfType<FlyoutItem>()
                 .Where(fi => fi.FlyoutItemIsVisible)
                 .Select(fi => new FlyoutNavItem
                 {
                     Title = fi.Title ?? "",
                     Icon  = fi.FlyoutIcon,
                     Route = fi.Items
                               .FirstOrDefault()?.Items
                               .FirstOrDefault()?.Route ?? ""
                 });

        private void OnFlyoutBackgroundTapped(object? sender, TappedEventArgs e)
        {
            FlyoutIsPresented = false;
        }

        private async void OnFlyoutNavItemSelected(object? sender, SelectionChangedEventArgs e)
        {
            // Clearing SelectedItem below raises this event again with an empty selection, which
            // this check turns into an early return.
            if (e.CurrentSelection.FirstOrDefault() is not FlyoutNavItem item)
                return;

            // Clear selection so the item can be tapped again
            if (sender is CollectionView cv)
                cv.SelectedItem = null;

            FlyoutIsPresented = false;

            // The exit entry is matched case-insensitively by the exit view's type name and is
            // never navigated to.
            if (string.Equals(item.Route, nameof(Views.ExitView), StringComparison.OrdinalIgnoreCase))
            {
                bool confirm = await DisplayAlertAsync(
                    DisplayStrings.ExitApplication,
                    DisplayStrings.ConfirmExit,
                    DisplayStrings.Yes,
                    DisplayStrings.No);

                // Declining leaves the current page shown, since the flyout is already closed and
                // no navigation follows.
                if (confirm) Application.Current?.Quit();
                return;
            }

            // go direct regardless of Target route, we want to avoid returning to the login view
            await GoToAsync($"//{item.Route}");
        }
    }
}
