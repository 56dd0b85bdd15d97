/*
 * Builds, in code, the visual tree for one item of a device data list: a vertical stack holding a
 * four-row grid of a time stamp, a bold method name, an error message and a thin separator line.
 * LoadDataTemplate creates and lays out the controls and calls FindResource for the two colors,
 * which checks the root element's resources before the application's.
 */
#nullable disable
namespace ZensaVex.Views
{
  /// <summary>
  /// Represents a content page that displays inspection information.
  /// </summary>
  public partial class InspectionView : global::Microsoft.Maui.Controls.ContentPage
  {
    private sealed partial class DeviceDataTemplate
    {
      /// <summary>
      /// Returns a new control tree on each call; the labels bind to TimeStamp, MethodCalled and
      /// ErrorMessage on whatever binding context the item receives.
      /// </summary>
      internal object LoadDataTemplate() {
        global::Microsoft.Maui.Controls.Label timeStampLabel = new global::Microsoft.Maui.Controls.Label();
        global::Microsoft.Maui.Controls.Label methodLabel = new global::Microsoft.Maui.Controls.Label();
        global::Microsoft.Maui.Controls.Label errorLabel = new global::Microsoft.Maui.Controls.Label();
        global::Microsoft.Maui.Controls.BoxView separator = new global::Microsoft.Maui.Controls.BoxView();
        global::Microsoft.Maui.Controls.Grid grid = new global::Microsoft.Maui.Controls.Grid();
        global::Microsoft.Maui.Controls.StackLayout stack = new global::Microsoft.Maui.Controls.StackLayout();
        // The stack gets its own name scope, so names in one item's tree stay separate from other
        // items and from the page.
        global::Microsoft.Maui.Controls.Internals.NameScope nameScope = new global::Microsoft.Maui.Controls.Internals.NameScope();
        global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(stack, nameScope);
        stack.Orientation = global::Microsoft.Maui.Controls.StackOrientation.Vertical;
        global::Microsoft.Maui.Controls.Grid.SetRow(grid, 1);
        // Four auto-height rows with zero spacing make each row only as tall as its content,
        // stacking the three texts and the separator directly on top of each other.
        grid.RowDefinitions = new global::Microsoft.Maui.Controls.RowDefinitionCollection(new global::Microsoft.Maui.Controls.RowDefinition[] {new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),});
        grid.ColumnDefinitions = new global::Microsoft.Maui.Controls.ColumnDefinitionCollection(new global::Microsoft.Maui.Controls.ColumnDefinition[] {new global::Microsoft.Maui.Controls.ColumnDefinition(global::Microsoft.Maui.GridLength.Star),});
        grid.RowSpacing = 0d;

        global::Microsoft.Maui.Controls.Grid.SetRow(timeStampLabel, 0);
        global::Microsoft.Maui.Controls.Grid.SetColumn(timeStampLabel, 0);
        timeStampLabel.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("TimeStamp"));
        grid.Children.Add(timeStampLabel);

        global::Microsoft.Maui.Controls.Grid.SetRow(methodLabel, 1);
        global::Microsoft.Maui.Controls.Grid.SetColumn(methodLabel, 1);
        methodLabel.FontAttributes = global::Microsoft.Maui.Controls.FontAttributes.Bold;
        methodLabel.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("MethodCalled"));
        grid.Children.Add(methodLabel);

        global::Microsoft.Maui.Controls.Grid.SetRow(errorLabel, 2);
        global::Microsoft.Maui.Controls.Grid.SetColumn(errorLabel, 1);
        // The error text color comes from the "GarbeniaRed50" resource, resolved once when the
        // tree is built.
        errorLabel.SetValue(global::Microsoft.Maui.Controls.Label.TextColorProperty, FindResource("GarbeniaRed50"));
        errorLabel.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("ErrorMessage"));
        grid.Children.Add(errorLabel);

        global::Microsoft.Maui.Controls.Grid.SetRow(separator, 3);
        global::Microsoft.Maui.Controls.Grid.SetColumn(separator, 0);
        // With a 1-unit height and 5 units of margin above and below, the separator takes 11 units
        // of vertical space in row 3.
        separator.Margin = new global::Microsoft.Maui.Thickness(0d, 5d, 0d, 5d);
        separator.HeightRequest = 1d;
        separator.SetValue(global::Microsoft.Maui.Controls.BoxView.ColorProperty, FindResource("GarbeniaGrey"));
        grid.Children.Add(separator);

        stack.Children.Add(grid);
        return stack;
      }

      /// <summary>
      /// Yields null when neither resource dictionary holds the key.
      /// </summary>
      private object FindResource(string key) {
        object value = null;
        // A key found on the root element wins over an application-wide entry with the same key.
        if (root is global::Microsoft.Maui.Controls.VisualElement element && element.Resources.TryGetValue(key, out value))
          return value;
        // If there is no current application, value keeps whatever the failed lookup above left in
        // it.
        global::Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value);
        return value;
      }
    }
  }
}
