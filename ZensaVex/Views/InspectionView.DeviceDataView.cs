/*
 * Builds, in code, the per-item view for DeviceData records and binds the page to its view model.
 * DeviceDataTemplate wraps CreateDeviceDataView, whose factory lays out a grid of labels bound to
 * DeviceData properties and returns it inside a vertical StackLayout. Colors for those controls
 * come from FindColor, which searches page resources before application resources.
 */
using Connect.Models.Entities;
using Connect.ViewModels;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    public InspectionView(InspectionViewModel viewModel)
    {
        InitializeComponent();

        // The view model given by the caller becomes the context that the page's bindings resolve
        // against.
        BindingContext = viewModel;
    }

    /// <summary>
    /// Each read of this property creates a new DataTemplate, and that template runs
    /// CreateDeviceDataView to give each item its own set of controls.
    /// </summary>
    private DataTemplate DeviceDataTemplate => new DataTemplate(CreateDeviceDataView);

    private object CreateDeviceDataView()
    {
        var grid = new Grid
        {
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            }
        };
        Grid.SetRow(grid, 1);

        var timeStampLabel = new Label();
        // These compiled bindings read from the item's BindingContext, which is expected to be a
        // DeviceData.
        timeStampLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.TimeStamp);
        // Arguments are column then row: the time stamp goes in column 0 of row 0 and spans
        // columns 0 and 1, leaving column 2 empty.
        grid.Add(timeStampLabel, 0, 0);
        Grid.SetColumnSpan(timeStampLabel, 2);

        var commandLabel = new Label { FontAttributes = FontAttributes.Bold };
        commandLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.Command);
        grid.Add(commandLabel, 0, 1);

        // The method sits in the star column between command and status, with 50 units of space on
        // each side.
        var methodLabel = new Label { Margin = new Thickness(50, 0, 50, 0) };
        methodLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.HTTPMethod);
        grid.Add(methodLabel, 1, 1);

        var statusLabel = new Label();
        statusLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.HTTPStatus);
        grid.Add(statusLabel, 2, 1);

        var bodyLabel = new Label();
        // The body label is shown only when HasBody is true; its Auto row then has no content to
        // size to.
        bodyLabel.SetBinding(VisualElement.IsVisibleProperty, static (DeviceData data) => data.HasBody);
        bodyLabel.TextColor = FindColor("GarbeniaGrey");
        bodyLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.Body);
        grid.Add(bodyLabel, 0, 2);
        Grid.SetColumnSpan(bodyLabel, 2);

        var responseLabel = new Label { TextColor = FindColor("GarbeniaRed50") };
        responseLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.Response);
        grid.Add(responseLabel, 0, 3);
        Grid.SetColumnSpan(responseLabel, 2);

        var divider = new BoxView
        {
            Margin = new Thickness(0, 5, 0, 5),
            HeightRequest = 1,
            Color = FindColor("GarbeniaGrey")
        };
        grid.Add(divider, 0, 4);
        Grid.SetColumnSpan(divider, 2);

        var stack = new StackLayout { Orientation = StackOrientation.Vertical };
        stack.Children.Add(grid);
        return stack;
    }

    /// <summary>
    /// Returns the Color stored under key, or null when neither dictionary holds a Color under it,
    /// including when the stored value has another type.
    /// </summary>
    private Color FindColor(string key)
    {
        if (Resources.TryGetValue(key, out var value) && value is Color color)
            return color;

        // Because of the null-conditional, a missing Application.Current gives null and fails the
        // comparison with true.
        if (Application.Current?.Resources.TryGetValue(key, out var appValue) == true && appValue is Color appColor)
            return appColor;

        return null;
    }
}
