/*
 * Code-behind for a page bound to an InspectionViewModel, which it takes in the constructor and
 * sets as its binding context. While the page is visible it listens for host connection status
 * changes and runs the view model's refresh command when the host connects. It also builds a
 * two-column item template for device readings, resolving each style from page resources first and
 * then application resources.
 */
using Connect.Helper;
using Connect.Models.Constants;
using Connect.Models.Entities;
using Connect.Models.Enums;
using ZensaVex.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    public InspectionView(InspectionViewModel inspectionViewModel)
    {
        this.InitializeComponent();
        BindingContext = inspectionViewModel;
        InspectionViewModel = inspectionViewModel;
    }

    protected override void OnAppearing()
    {
        if (RoseUtilities.IsRose()) NavigationPage.SetHasNavigationBar(this, false);
        // The handler is attached here and detached in OnDisappearing, so refreshes only fire
        // while the page is shown and repeated appearances do not stack subscriptions on the
        // static event.
        Connect.Comms.MonitorHostProxy.ConnectionStatusChanged += OnHostStatusChanged;
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        Connect.Comms.MonitorHostProxy.ConnectionStatusChanged -= OnHostStatusChanged;
        base.OnDisappearing();
    }

    private void OnHostStatusChanged(object? sender, Connect.Comms.MonitorHostProxy.HostConnectionArgs e)
    {
        if (e.Status == ConnectionStatus.HostConnected)
        {
            // Only the HostConnected status triggers a refresh; every other status is ignored.
            InspectionViewModel?.RefreshCommand.Execute(null);
        }
    }

    // Item template for a single device reading: name on the left, value on the right.
    private DataTemplate CreateDeviceDataTemplate() => new DataTemplate(() =>
    {
        var nameLabel = new Label
        {
            VerticalOptions = LayoutOptions.Start,
            Style = FindStyle("Status.Label")
        };
        Grid.SetRow(nameLabel, 0);
        Grid.SetColumn(nameLabel, 0);
        // Static lambda bindings read DeviceData.Name and DeviceData.Value from each item.
        nameLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.Name);

        var valueLabel = new Label
        {
            Style = FindStyle("Status.Data")
        };
        Grid.SetRow(valueLabel, 0);
        Grid.SetColumn(valueLabel, 1);
        Grid.SetColumnSpan(valueLabel, 2);
        valueLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.Value);

        // The Auto column sizes to the name text and the Star column gives the value the remaining
        // row width.
        var grid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            RowSpacing = 0
        };
        Grid.SetRow(grid, 1);
        grid.Children.Add(nameLabel);
        grid.Children.Add(valueLabel);

        var stack = new StackLayout
        {
            Orientation = StackOrientation.Vertical
        };
        stack.Children.Add(grid);
        return stack;
    });

    private Style? FindStyle(string key)
    {
        // A page style overrides an application style with the same key; a matching key whose
        // value is not a Style falls through to the application lookup.
        if (Resources.TryGetValue(key, out var value) && value is Style pageStyle)
        {
            return pageStyle;
        }

        if (Application.Current?.Resources.TryGetValue(key, out var appValue) == true && appValue is Style appStyle)
        {
            return appStyle;
        }

        // Null leaves the label's Style unset, so it keeps its default look.
        return null;
    }
}
