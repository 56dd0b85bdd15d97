/*
 * Builds the page's per-item display template for items exposing TimeStamp, MethodCalled and
 * ErrorMessage. Each item becomes a vertical stack holding one grid. The grid's rows show, top to
 * bottom, the timestamp, the method name in bold, the error message in a resource colour, and a
 * thin separator line.
 */
namespace ZensaVex.Views;

using Connect.Models.Entities;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Serilog;
using ILogger = Serilog.ILogger;
using Connect.Repositories;
using Connect.Library;
using System.ComponentModel.Design;
using Connect.Models;
public partial class InspectionView : ContentPage
{

    public InspectionView()
	{
		// Loads the page's markup-defined content, which must happen before any named element from
		// that markup is used.
		InitializeComponent();
	}

    private DataTemplate CreateDeviceDataTemplate()
    {
        // The lambda is a factory the framework calls for each created item, so no controls are
        // shared between items. Each item's bindings resolve against its own binding context.
        return new DataTemplate(() =>
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            // Four auto-height rows with zero spacing stack the three texts and the separator
            // tightly.
            var grid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection(
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(GridLength.Star)),
                RowSpacing = 0
            };
            Grid.SetRow(grid, 1);

            var timeStampLabel = new Label();
            Grid.SetRow(timeStampLabel, 0);
            Grid.SetColumn(timeStampLabel, 0);
            timeStampLabel.SetBinding(Label.TextProperty, "TimeStamp");
            grid.Children.Add(timeStampLabel);

            var methodLabel = new Label
            {
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(methodLabel, 1);
            Grid.SetColumn(methodLabel, 1);
            methodLabel.SetBinding(Label.TextProperty, "MethodCalled");
            grid.Children.Add(methodLabel);

            var errorLabel = new Label();
            Grid.SetRow(errorLabel, 2);
            Grid.SetColumn(errorLabel, 1);
            // The colour is looked up by resource key each time the factory runs, not per binding
            // update.
            errorLabel.SetValue(Label.TextColorProperty, FindResource("GarbeniaRed50"));
            errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");
            grid.Children.Add(errorLabel);

            // A height of 1 with a margin of 5 above and 5 below draws a one-unit line with a
            // 5-unit gap on each side.
            var separator = new BoxView
            {
                Margin = new Thickness(0, 5, 0, 5),
                HeightRequest = 1
            };
            Grid.SetRow(separator, 3);
            Grid.SetColumn(separator, 0);
            separator.SetValue(BoxView.ColorProperty, FindResource("GarbeniaGrey"));
            grid.Children.Add(separator);

            layout.Children.Add(grid);
            return layout;
        });
    }
}
