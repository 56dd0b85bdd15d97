/*
 * Builds a list-row template for the inspection page: a caption on the left and a value on the
 * right, bound to each item's Label, Title and Value properties and styled from the page's own
 * resources.
 */
using Connect.Models.Entities;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    private DataTemplate LoadDataTemplate()
    {
        // The factory runs for each row created, so each row gets its own controls and bindings.
        var template = new DataTemplate(() =>
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(grid, 1);

            // The styles are read from this page's Resources as each row is built, so each key
            // must exist there.
            var labelField = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                Style = (Style)this.Resources["Status.Label"]
            };
            Grid.SetRow(labelField, 0);
            Grid.SetColumn(labelField, 0);

            var labelInfo = new Label
            {
                Style = (Style)this.Resources["Status.Data"]
            };
            Grid.SetRow(labelInfo, 0);
            Grid.SetColumn(labelInfo, 1);
            Grid.SetColumnSpan(labelInfo, 2);

            // The item's Title, passed through the page's bold converter, sets the caption's font
            // attributes.
            labelField.SetBinding(
                Label.FontAttributesProperty,
                new Binding(
                    "Title",
                    BindingMode.Default,
                    Resources["isBoldConverter"] as IValueConverter));

            labelField.SetBinding(
                Label.TextProperty,
                new Binding("Label"));

            grid.Children.Add(labelField);

            labelInfo.SetBinding(Label.TextProperty, new Binding("Value"));
            grid.Children.Add(labelInfo);

            var stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    grid
                }
            };
            return stackLayout;
        });
        return template;
    }
}
