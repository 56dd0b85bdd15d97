/*
 * Builds, in code, the visual content for the row templates of the inspection view. Each builder
 * makes a vertical stack that wraps a grid with an auto-width caption column and a star-width
 * value column, and binds its labels to a LabelValue or DeviceData item. The section loaders map
 * each section onto one of these builders or onto the class's device-data builders. Styles and the
 * converter are found by key, first in the page's resources and then in the application's.
 */
#nullable disable
using Connect.Models.Entities;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace ZensaVex.Views;

public partial class InspectionView
{
    /// <summary>
    /// Builds the content of the data template that shows a single <see cref="LabelValue"/> row.
    /// </summary>
    private object LoadLabelValueTemplate()
    {
        var layout = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
        };

        // The auto column takes the caption's width, and the star column gives the value whatever
        // width is left.
        var grid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star)),
            RowSpacing = 0.0,
        };
        Grid.SetRow(grid, 1);

        var captionLabel = new Label
        {
            VerticalOptions = LayoutOptions.Start,
            Style = (Style)FindStaticResource("Status.Label"),
        };
        Grid.SetRow(captionLabel, 0);
        Grid.SetColumn(captionLabel, 0);
        // The item's Title goes through the converter stored under "isBoldConverter" to set the
        // caption's font attributes. Its Label supplies the text.
        captionLabel.SetBinding(Label.FontAttributesProperty, static (LabelValue item) => item.Title, converter: (IValueConverter)FindStaticResource("isBoldConverter"));
        captionLabel.SetBinding(Label.TextProperty, static (LabelValue item) => item.Label);
        grid.Children.Add(captionLabel);

        var valueLabel = new Label
        {
            Style = (Style)FindStaticResource("Status.Data"),
        };
        Grid.SetRow(valueLabel, 0);
        Grid.SetColumn(valueLabel, 1);
        Grid.SetColumnSpan(valueLabel, 2);
        // The value label is the only one bound to Value, so a row with an empty Value shows only
        // its caption.
        valueLabel.SetBinding(Label.TextProperty, static (LabelValue item) => item.Value);
        grid.Children.Add(valueLabel);

        layout.Children.Add(grid);
        return layout;
    }

    /// <summary>
    /// Builds the content of the data template that shows a single <see cref="DeviceData"/> name and value.
    /// </summary>
    private object LoadNameValueTemplate()
    {
        var layout = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
        };

        var grid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star)),
            RowSpacing = 0.0,
        };
        Grid.SetRow(grid, 1);

        var nameLabel = new Label
        {
            VerticalOptions = LayoutOptions.Start,
            Style = (Style)FindStaticResource("Status.Label"),
        };
        // No row or column is set here, so the name label stays in the defaults of row 0 and
        // column 0, the auto-width caption cell.
        nameLabel.SetBinding(Label.TextProperty, static (DeviceData item) => item.Name);
        grid.Children.Add(nameLabel);

        var valueLabel = new Label
        {
            Style = (Style)FindStaticResource("Status.Data"),
        };
        // Column 1 is the star column, so the value takes the rest of the row's width.
        Grid.SetColumn(valueLabel, 1);
        valueLabel.SetBinding(Label.TextProperty, static (DeviceData item) => item.Value);
        grid.Children.Add(valueLabel);

        layout.Children.Add(grid);
        return layout;
    }

    // The section loaders of the layout: one template for each kind of row.
    private object LoadDeviceInfoTemplate() => LoadNameValueTemplate();
    private object LoadHostedConfigTemplate() => LoadLabelValueTemplate();
    private object LoadNetworkInfoTemplate() => LoadLabelValueTemplate();
    private object LoadDeviceStatusTemplate() => LoadLabelValueTemplate();
    private object LoadPointEngineTemplate() => LoadNameValueTemplate();
    private object LoadInputsOutputsTemplate() => LoadNameValueTemplate();
    /// <summary>
    /// Errors use the content built by the device-data template rather than one of the two builders
    /// above.
    /// </summary>
    private object LoadErrorsTemplate() => CreateDeviceDataTemplate().CreateContent();
    private object LoadRESTCallsTemplate() => CreateDeviceDataView();
    private object LoadTCPCallsTemplate() => CreateDeviceDataView();

    private object FindStaticResource(string key)
    {
        // A key in the page's own dictionary wins over the same key at application level.
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // If no application is current, the result is null, and the caller's cast then yields a
        // null style or converter.
        return Application.Current?.Resources[key];
    }
}
