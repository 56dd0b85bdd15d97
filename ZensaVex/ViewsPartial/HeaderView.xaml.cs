/*
 * A reusable header control exposes title, description and icon as two-way bindable strings and
 * binds its own XAML to itself, so the layout reads those properties directly.
 */
using ZensaVex.Converters;


namespace ZensaVex.ViewsPartial;

public partial class HeaderView : ContentView
{
	public static readonly BindableProperty ViewTitleProperty =
		BindableProperty.Create(
			nameof(ViewTitle),
			typeof(string),
			typeof(HeaderView),
			string.Empty,
			BindingMode.TwoWay);
    public static readonly BindableProperty ViewDescriptionProperty =
	   BindableProperty.Create(
		   nameof(ViewDescription),
		   typeof(string),
		   typeof(HeaderView),
		   string.Empty,
		   BindingMode.TwoWay);

    public static readonly BindableProperty ViewIconProperty =
	    BindableProperty.Create(
		    nameof(ViewIcon),
		    typeof(string),
		    typeof(HeaderView),
		    string.Empty,
		    BindingMode.TwoWay);


    public string ViewTitle
    {
        get => (string)GetValue(ViewTitleProperty);
        set => SetValue(ViewTitleProperty, value);
    }

    public string ViewDescription
    {
        get => (string)GetValue(ViewDescriptionProperty);
        set => SetValue(ViewDescriptionProperty, value);
    }

    public string ViewIcon
    {
        get => (string)GetValue(ViewIconProperty);
        set => SetValue(ViewIconProperty, value);
    }

    public HeaderView()
	{
		InitializeComponent();
		// These placeholders replace the empty-string defaults registered above until a consumer
		// sets or binds the properties.
		ViewTitle = "View Title";
		ViewDescription = "View Description";
		ViewIcon = "device_icon.png";
		// Setting BindingContext to itself lets the XAML bind to ViewTitle and the others, but the
		// control no longer inherits its parent's context.
		BindingContext = this; 
    }
}
