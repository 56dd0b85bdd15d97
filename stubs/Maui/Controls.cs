// Stand-in for .NET MAUI's elements and controls (Microsoft.Maui, Microsoft.Maui.Controls, .Shapes, .Xaml): the
// properties the app's code sets and reads, plain; nothing is measured, laid out or drawn, and animations jump to
// their end.
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui
{
    public interface IActivationState
    {
    }

    public readonly struct Thickness(double left, double top, double right, double bottom)
    {
        public double Left { get; } = left;
        public double Top { get; } = top;
        public double Right { get; } = right;
        public double Bottom { get; } = bottom;
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto,
    }

    public readonly struct GridLength(double value, GridUnitType type)
    {
        public static readonly GridLength Auto = new(1, GridUnitType.Auto);
        public static readonly GridLength Star = new(1, GridUnitType.Star);

        public double Value { get; } = value;
        public GridUnitType GridUnitType { get; } = type;
    }

    public class Easing(Func<double, double> easingFunc)
    {
        public static readonly Easing CubicIn = new(x => x * x * x);
        public static readonly Easing CubicOut = new(x => Math.Pow(x - 1.0, 3.0) + 1.0);

        public double Ease(double v) => easingFunc(v);
    }
}

namespace Microsoft.Maui.Controls.Xaml
{
    public enum XamlCompilationOptions
    {
        Skip = 1,
        Compile = 2,
    }

    [AttributeUsage(AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) : Attribute
    {
        public XamlCompilationOptions XamlCompilationOptions { get; } = xamlCompilationOptions;
    }
    public interface IMarkupExtension<out T>
    {
        T ProvideValue(IServiceProvider serviceProvider);
    }
}

namespace Microsoft.Maui.Controls.Shapes
{
    public class RoundRectangle : View
    {
    }
}

namespace Microsoft.Maui.Controls
{
    [Flags]
    public enum FontAttributes
    {
        None = 0,
        Bold = 1,
        Italic = 2,
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal,
    }

    public enum ScrollOrientation
    {
        Vertical,
        Horizontal,
    }

    public enum TextAlignment
    {
        Start,
        Center,
        End,
    }

    public enum LineBreakMode
    {
        NoWrap,
        WordWrap,
    }

    [Flags]
    public enum TextDecorations
    {
        None = 0,
        Underline = 1,
    }

    public enum LayoutAlignment
    {
        Start,
        Fill,
    }

    public readonly struct LayoutOptions(LayoutAlignment alignment)
    {
        public static readonly LayoutOptions Start = new(LayoutAlignment.Start);
        public static readonly LayoutOptions Fill = new(LayoutAlignment.Fill);

        public LayoutAlignment Alignment { get; } = alignment;
    }

    /// <summary>Property values for elements of a type: setting it on an element sets each of its values there.</summary>
    public class Style(Type targetType)
    {
        public Type TargetType { get; } = targetType;
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public BindableProperty? Property { get; set; }
        public object? Value { get; set; }
    }

    public abstract class Element : BindableObject
    {
        public string? AutomationId { get; set; }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty)!; set => SetValue(IsVisibleProperty, value); }
        public double Opacity { get; set; } = 1;
        public double WidthRequest { get; set; } = -1;
        public double HeightRequest { get; set; } = -1;
        public bool InputTransparent { get; set; }
        public ResourceDictionary Resources { get; set; } = new();

        public Style? Style
        {
            get => _style;
            set
            {
                _style = value;
                foreach (Setter setter in value?.Setters ?? [])
                    SetValue(setter.Property!, setter.Value);
            }
        }

        Style? _style;

        // Raised when a platform view is loaded or unloaded: there is none here.
        public event EventHandler? Loaded;
        public event EventHandler? Unloaded;
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View));

        public Thickness Margin { get => (Thickness)GetValue(MarginProperty)!; set => SetValue(MarginProperty, value); }
        public LayoutOptions HorizontalOptions { get; set; }
        public LayoutOptions VerticalOptions { get; set; }
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
    }

    public interface IGestureRecognizer
    {
    }

    /// <summary>Raises Tapped when its view is tapped: here the host's screen calls SendTapped for a tap.</summary>
    public class TapGestureRecognizer : IGestureRecognizer
    {
        public event EventHandler<TappedEventArgs>? Tapped;

        public void SendTapped(View sender) => Tapped?.Invoke(sender, new TappedEventArgs(null));
    }

    public abstract class Layout : View
    {
        public IList<View> Children { get; } = new List<View>();
    }

    public class StackLayout : Layout
    {
        public StackOrientation Orientation { get; set; }
    }

    public class VerticalStackLayout : Layout
    {
    }

    public class HorizontalStackLayout : Layout
    {
    }

    public class Grid : Layout
    {
        public static readonly BindableProperty RowProperty = BindableProperty.Create("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.Create("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.Create("ColumnSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.Create("RowSpan", typeof(int), typeof(Grid), 1);

        public RowDefinitionCollection RowDefinitions { get; set; } = new();
        public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new();
        public double RowSpacing { get; set; }

        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);

        public void Add(View view, int column = 0, int row = 0)
        {
            SetColumn(view, column);
            SetRow(view, row);
            Children.Add(view);
        }
    }

    public sealed class RowDefinition
    {
        public RowDefinition()
        {
        }

        public RowDefinition(GridLength height) => Height = height;

        public GridLength Height { get; set; } = GridLength.Star;
    }

    public sealed class ColumnDefinition
    {
        public ColumnDefinition()
        {
        }

        public ColumnDefinition(GridLength width) => Width = width;

        public GridLength Width { get; set; } = GridLength.Star;
    }

    public sealed class RowDefinitionCollection(params RowDefinition[] definitions) : List<RowDefinition>(definitions);

    public sealed class ColumnDefinitionCollection(params ColumnDefinition[] definitions) : List<ColumnDefinition>(definitions);

    public class ContentView : View
    {
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label));
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Label));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double), typeof(Label));
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create("HorizontalTextAlignment", typeof(TextAlignment), typeof(Label));
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create("LineBreakMode", typeof(LineBreakMode), typeof(Label));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Label));
        public static readonly BindableProperty TextDecorationsProperty = BindableProperty.Create("TextDecorations", typeof(TextDecorations), typeof(Label));

        public string? Text { get => (string?)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color? TextColor { get => (Color?)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty)!; set => SetValue(FontAttributesProperty, value); }
    }

    public class Button : View
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(Button));

        public System.Windows.Input.ICommand? Command { get => (System.Windows.Input.ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry));

        public string? Text { get => (string?)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class Editor : View
    {
    }

    public class Image : View
    {
    }

    public class Picker : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IList), typeof(Picker));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(Picker));

        public System.Collections.IList? ItemsSource { get => (System.Collections.IList?)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object? SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public int SelectedIndex { get; set; } = -1;
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox));

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty)!; set => SetValue(IsCheckedProperty, value); }
    }

    public class Switch : View
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(Switch));

        public bool IsToggled { get => (bool)GetValue(IsToggledProperty)!; set => SetValue(IsToggledProperty, value); }
    }

    public class BoxView : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(BoxView));

        public Color? Color { get => (Color?)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class Border : View
    {
    }

    public class ScrollView : View
    {
        public Thickness Padding { get; set; }
        public ScrollOrientation Orientation { get; set; }
        public View? Content { get; set; }
    }

    public abstract class ItemsView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(ItemsView));

        public System.Collections.IEnumerable? ItemsSource { get => (System.Collections.IEnumerable?)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate? ItemTemplate { get; set; }
    }

    public class CollectionView : ItemsView
    {
        public object? SelectedItem { get; set; }
    }

    public abstract class ImageSource : Element
    {
        public static implicit operator ImageSource(string source) => new FileImageSource { File = source };
    }

    public class FileImageSource : ImageSource
    {
        public string? File { get; set; }
    }

    /// <summary>Makes content from a function, or an instance of a type through the app's services (as MAUI does for pages).</summary>
    public class DataTemplate
    {
        readonly Func<object>? _loadTemplate;
        readonly Type? _type;

        public DataTemplate(Func<object> loadTemplate) => _loadTemplate = loadTemplate;

        public DataTemplate(Type type) => _type = type;

        public object CreateContent() => _type is null ? _loadTemplate!() : StandIn.Create(_type);
    }

    public class ResourceDictionary : Dictionary<string, object>
    {
    }

    public class TappedEventArgs(object? parameter) : EventArgs
    {
        public object? Parameter { get; } = parameter;
    }

    public class TextChangedEventArgs(string? oldTextValue, string? newTextValue) : EventArgs
    {
        public string? OldTextValue { get; } = oldTextValue;
        public string? NewTextValue { get; } = newTextValue;
    }

    public class PointerEventArgs : EventArgs
    {
    }

    public class SelectionChangedEventArgs(IReadOnlyList<object> previousSelection, IReadOnlyList<object> currentSelection) : EventArgs
    {
        public IReadOnlyList<object> PreviousSelection { get; } = previousSelection;
        public IReadOnlyList<object> CurrentSelection { get; } = currentSelection;
    }

    /// <summary>An animation: here it jumps to its end value at once.</summary>
    public class Animation
    {
        readonly Action<double> _callback;
        readonly double _end;
        readonly Action? _finished;

        public Animation(Action<double> callback, double start = 0, double end = 1, Easing? easing = null, Action? finished = null)
        {
            _callback = callback;
            _end = end;
            _finished = finished;
        }

        internal void Run()
        {
            _callback(_end);
            _finished?.Invoke();
        }
    }

    public static class AnimationExtensions
    {
        public static void Animate(this VisualElement self, string name, Animation animation, uint rate = 16, uint length = 250) => animation.Run();

        public static bool AbortAnimation(this VisualElement self, string handle) => false;
    }

    public static class ViewExtensions
    {
        public static Task<bool> FadeToAsync(this VisualElement view, double opacity, uint length = 250, Easing? easing = null)
        {
            view.Opacity = opacity;
            return Task.FromResult(false);
        }
    }
}
