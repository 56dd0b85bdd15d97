/*
 * Builds, in code, a list item template for device data: each item is a vertical stack holding a
 * four-row grid with a timestamp, a bold method name, an error message and a thin separator line.
 * Colors come from a resource lookup that searches the page first, then the application, and
 * returns null when neither has the key.
 */
using Connect.Models.Entities;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
	private DataTemplate CreateDeviceDataTemplate()
	{
		// The factory lambda runs for each realized item, so every row gets its own controls, and
		// the bindings resolve against that item's DeviceData.
		return new DataTemplate(() =>
		{
			var stackLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical
			};

			var grid = new Grid
			{
				RowSpacing = 0d,
				RowDefinitions = new RowDefinitionCollection(
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto)),
				ColumnDefinitions = new ColumnDefinitionCollection(
					new ColumnDefinition(GridLength.Star))
			};
			Grid.SetRow(grid, 1);

			var timeStampLabel = new Label();
			Grid.SetRow(timeStampLabel, 0);
			Grid.SetColumn(timeStampLabel, 0);
			timeStampLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.TimeStamp);
			grid.Children.Add(timeStampLabel);

			var methodCalledLabel = new Label
			{
				FontAttributes = FontAttributes.Bold
			};
			Grid.SetRow(methodCalledLabel, 1);
			Grid.SetColumn(methodCalledLabel, 1);
			methodCalledLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.MethodCalled);
			grid.Children.Add(methodCalledLabel);

			var errorMessageLabel = new Label();
			Grid.SetRow(errorMessageLabel, 2);
			Grid.SetColumn(errorMessageLabel, 1);
			// The color is applied only when the key resolves to a Color; otherwise the label
			// keeps its default text color.
			if (FindStaticResource("GarbeniaRed50") is Color errorColor)
			{
				errorMessageLabel.TextColor = errorColor;
			}
			errorMessageLabel.SetBinding(Label.TextProperty, static (DeviceData data) => data.ErrorMessage);
			grid.Children.Add(errorMessageLabel);

			var separator = new BoxView
			{
				Margin = new Thickness(0d, 5d, 0d, 5d),
				HeightRequest = 1d
			};
			Grid.SetRow(separator, 3);
			Grid.SetColumn(separator, 0);
			if (FindStaticResource("GarbeniaGrey") is Color separatorColor)
			{
				separator.Color = separatorColor;
			}
			grid.Children.Add(separator);

			stackLayout.Children.Add(grid);
			return stackLayout;
		});
	}

	private object FindStaticResource(string key)
	{
		// Page resources are checked first, so a page key overrides an application key with the
		// same name.
		if (Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		if (Application.Current?.Resources.TryGetValue(key, out value) == true)
		{
			return value;
		}

		// Returning null makes the callers' "is Color" tests fail, leaving their defaults in
		// place.
		return null;
	}
}
