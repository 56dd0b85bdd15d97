/*
 * Builds the device inspection page in code: InitializeComponent registers converters and label
 * styles, then stacks a header, a device summary, a status line and a scrolling column of titled
 * lists, and the constructor afterwards sets the view model as BindingContext for all bindings.
 */
using Connect.Library;
using Connect.ViewModels;
using ZensaVex.Converters;
using ZensaVex.ViewsPartial;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
 
namespace ZensaVex.Views;
 
public partial class InspectionView : ContentPage
{
	private InspectionView InspectionPage;
	private Grid GRID_Page;
	private HeaderView HEADER_Page;
	private DeviceInfoView HEADER_DeviceVice;
	private Label LABEL_StatusText;

	public InspectionView(ILogger<InspectionView> logger,InspectionViewModel inspectionviewmodel) {
		InitializeComponent();
		this.SetValue(Shell.NavBarIsVisibleProperty, false);
		Title = Connect.Library.DisplayStrings.PageTitle_DeviceInspection;
		BindingContext = inspectionviewmodel;
	}

	private void InitializeComponent() {
		InspectionPage = this;
		this.SetValue(Shell.NavBarIsVisibleProperty, false);
		Title = DisplayStrings.PageTitle_DeviceInspection;

		var newlineConverter = new NewlineConverter();
		Resources.Add("NOT", new BooleanNOTConverter());
		Resources.Add("NewlineConverter", newlineConverter);
		Resources.Add("isBoldConverter", new IsBoldConverter());
		Resources.Add("Status.Label", new Style(typeof(Label)) {
			Setters = {
				new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End },
				new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 5, 0) },
				new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
			}
		});
		Resources.Add("Status.Data", new Style(typeof(Label)) {
			Setters = {
				new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
				new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
				new Setter { Property = View.MarginProperty, Value = new Thickness(5, 0, 5, 0) }
			}
		});
		var sectionTitleStyle = new Style(typeof(Label)) {
			Setters = {
				new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Underline },
				new Setter { Property = Label.FontSizeProperty, Value = 15d },
				new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
				new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
				new Setter { Property = Label.PaddingProperty, Value = new Thickness(0, 10, 0, 0) }
			}
		};
		Resources.Add("SectionTitle", sectionTitleStyle);

		GRID_Page = new Grid {
			RowDefinitions = {
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
				new RowDefinition(GridLength.Auto)
			},
			ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
			Style = FindResource("Grid.Page") as Style
		};

		HEADER_Page = new HeaderView();
		Grid.SetRow(HEADER_Page, 0);
		HEADER_Page.SetValue(HeaderView.ViewIconProperty, "inspect_icon_header.png");
		HEADER_Page.SetValue(HeaderView.ViewTitleProperty, DisplayStrings.PageTitle_DeviceInspection);
		HEADER_Page.SetValue(HeaderView.ViewDescriptionProperty, DisplayStrings.PageDesc_DeviceInspection);
		GRID_Page.Children.Add(HEADER_Page);

		HEADER_DeviceVice = new DeviceInfoView();
		Grid.SetRow(HEADER_DeviceVice, 1);
		HEADER_DeviceVice.SetBinding(BindableObject.BindingContextProperty, new Binding("SelectedDevice"));
		GRID_Page.Children.Add(HEADER_DeviceVice);

		LABEL_StatusText = new Label();
		Grid.SetRow(LABEL_StatusText, 2);
		LABEL_StatusText.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasStatusText"));
		LABEL_StatusText.Style = FindResource("StatusText") as Style;
		LABEL_StatusText.SetBinding(Label.TextProperty, new Binding("StatusText", converter: newlineConverter));
		GRID_Page.Children.Add(LABEL_StatusText);

		var scrollView = new ScrollView {
			Padding = new Thickness(10, 0, 0, 0),
			Orientation = ScrollOrientation.Vertical
		};
		Grid.SetRow(scrollView, 3);

		var sections = new Grid {
			Margin = new Thickness(10, 0, 10, 0),
			HorizontalOptions = LayoutOptions.Start
		};
		for (int row = 0; row < 18; row++)
			sections.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		sections.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

		AddSection(sections, 0, DisplayStrings.DeviceInformation, "DeviceInfo", sectionTitleStyle, LoadDeviceInfoTemplate);
		AddSection(sections, 2, DisplayStrings.HostedConfiguration, "HostedConfig", sectionTitleStyle, LoadHostedConfigTemplate);
		AddSection(sections, 4, DisplayStrings.NetworkInfo, "NetworkInfo", sectionTitleStyle, LoadNetworkInfoTemplate);
		AddSection(sections, 6, DisplayStrings.DeviceStatus, "DeviceStatus", sectionTitleStyle, LoadDeviceStatusTemplate);
		AddSection(sections, 8, DisplayStrings.PointEngine, "PointEngine", sectionTitleStyle, LoadPointEngineTemplate);
		AddSection(sections, 10, DisplayStrings.InputsOutputs, "InputsOutputs", sectionTitleStyle, LoadInputsOutputsTemplate);
		AddSection(sections, 12, DisplayStrings.Errors, "Errors", sectionTitleStyle, LoadErrorsTemplate);
		AddSection(sections, 14, DisplayStrings.RESTCalls, "RESTCalls", sectionTitleStyle, LoadRESTCallsTemplate);
		AddSection(sections, 16, DisplayStrings.TCPCalls, "TCPCalls", sectionTitleStyle, LoadTCPCallsTemplate);

		scrollView.Content = sections;
		GRID_Page.Children.Add(scrollView);

		var navEdge = new NavEdgeView {
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Fill,
			InputTransparent = false
		};
		Grid.SetRow(navEdge, 0);
		Grid.SetRowSpan(navEdge, 4);
		GRID_Page.Children.Add(navEdge);

		Content = GRID_Page;
	}

	/// <summary>
	/// Puts the title at row and its list at row + 1, so DeviceInfo fills rows 0 and 1 and TCPCalls
	/// fills rows 16 and 17.
	/// </summary>
	private void AddSection(Grid grid, int row, string title, string itemsPath, Style titleStyle, Func<object> loadItemTemplate) {
		var titleLabel = new Label { Style = titleStyle, Text = title };
		titleLabel.SetAppThemeColor(Label.TextColorProperty, FindResource("FlaggedTextLightMode") as Color, FindResource("FlaggedTextDarkMode") as Color);
		Grid.SetRow(titleLabel, row);
		grid.Children.Add(titleLabel);

		var items = new CollectionView();
		Grid.SetRow(items, row + 1);
		items.SetBinding(ItemsView.ItemsSourceProperty, new Binding(itemsPath));
		items.ItemTemplate = new DataTemplate(loadItemTemplate);
		grid.Children.Add(items);
	}

	/// <summary>
	/// Checks the page resources first, then the application's, and returns null when neither has
	/// the key.
	/// </summary>
	private object FindResource(string key) {
		if (Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}
}
