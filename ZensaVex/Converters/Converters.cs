using System.Globalization;
using Connect.Library;

namespace ZensaVex.Converters;

/// <summary>
/// The converters and the markup extension that the views' XAML names.
/// </summary>
public sealed class BooleanNOTConverter : IValueConverter
{
    /// <summary>
    /// Anything that is not exactly boolean true, null included, becomes true. ConvertBack negates
    /// the same way, so two-way bindings keep working.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value is not true;
}

/// <summary>Turns the "\n" of the display strings into line breaks.</summary>
public sealed class NewlineConverter : IValueConverter
{
    /// <summary>
    /// Replaces the two characters backslash and n with the platform line break. A null value gives
    /// null.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value?.ToString()?.Replace("\\n", Environment.NewLine);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
}

public sealed class StringNotEmptyConverter : IValueConverter
{
    /// <summary>
    /// Values that are not strings count as empty and give false.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => !string.IsNullOrEmpty(value as string);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}

public sealed class IsBoldConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is true ? FontAttributes.Bold : FontAttributes.None;

    /// <summary>
    /// Only Bold maps back to true.
    /// </summary>
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value is FontAttributes.Bold;
}

/// <summary>{conv:LabelColon Name=X}: the display string X followed by a colon.</summary>
public sealed class LabelColonExtension : IMarkupExtension<string>
{
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// The result is the display string looked up by Name, followed by the colon string.
    /// </summary>
    public string ProvideValue(IServiceProvider serviceProvider) => DisplayStrings.GetStringFromName(Name) + DisplayStrings.Colon;
}
