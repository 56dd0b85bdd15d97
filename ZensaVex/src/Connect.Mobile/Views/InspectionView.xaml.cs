/*
 * Builds list rows for the inspection page, each a grid pairing a label with its value, using
 * styles and a converter found in page or application resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    /// <summary>
    /// Builds the row template that shows a label and its value, the label bold when it is a title.
    /// </summary>
    internal DataTemplate LoadDataTemplate()
    {
        // The lambda runs each time the template creates content, so every row gets its own labels
        // and repeats the resource lookups.
        return new DataTemplate(() =>
        {
            // The as casts yield null when a key is missing or holds another type, leaving the
            // label's default style.
            var titleLabel = new Label { VerticalOptions = LayoutOptions.Start, Style = FindResource("Status.Label") as Style };
            titleLabel.SetBinding(Label.FontAttributesProperty, new Binding("Title", converter: FindResource("isBoldConverter") as IValueConverter));
            titleLabel.SetBinding(Label.TextProperty, new Binding("Label"));
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);

            var valueLabel = new Label { Style = FindResource("Status.Data") as Style };
            valueLabel.SetBinding(Label.TextProperty, new Binding("Value"));
            Grid.SetRow(valueLabel, 0);
            Grid.SetColumn(valueLabel, 1);
            Grid.SetColumnSpan(valueLabel, 2);

            // The first column sizes to the title text; the second takes the remaining width for
            // the value.
            var grid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } },
                Children = { titleLabel, valueLabel }
            };
            Grid.SetRow(grid, 1);

            return new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = { grid }
            };
        });
    }

    /// <summary>
    /// Page entries win over application entries with the same key; null comes back when neither
    /// has it.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
