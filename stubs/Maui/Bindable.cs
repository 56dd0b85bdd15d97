// Stand-in for .NET MAUI's bindable objects and bindings (Microsoft.Maui.Controls, .Internals): values kept by
// property with change notification; a binding is kept as given, nothing evaluates it (no binding engine).
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui.Controls
{
    public enum BindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneWayToSource,
        OneTime,
    }

    public sealed class BindableProperty
    {
        BindableProperty(string propertyName, object? defaultValue)
        {
            PropertyName = propertyName;
            DefaultValue = defaultValue;
        }

        public string PropertyName { get; }

        public object? DefaultValue { get; }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType,
            object? defaultValue = null, BindingMode defaultBindingMode = BindingMode.OneWay) =>
            new(propertyName, defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null));
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject));

        readonly ConcurrentDictionary<BindableProperty, object?> _values = new();
        readonly ConcurrentDictionary<BindableProperty, BindingBase> _bindings = new();
        object? _bindingContext;

        public event PropertyChangedEventHandler? PropertyChanged;

        public object? BindingContext
        {
            get => _bindingContext;
            set
            {
                if (ReferenceEquals(_bindingContext, value))
                    return;
                _bindingContext = value;
                OnPropertyChanged();
            }
        }

        public object? GetValue(BindableProperty property) =>
            _values.TryGetValue(property, out object? value) ? value : property.DefaultValue;

        public void SetValue(BindableProperty property, object? value)
        {
            object? old = GetValue(property);
            _values[property] = value;
            if (!Equals(old, value))
                OnPropertyChanged(property.PropertyName);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding) => _bindings[targetProperty] = binding;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter? converter = null)
        {
            Path = path;
            Mode = mode;
        }

        public string Path { get; }
    }

    public interface IValueConverter
    {
        object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

        object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture);
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path) =>
            self.SetBinding(targetProperty, new Binding(path));

        public static void SetBinding<TSource, TProperty>(this BindableObject self, BindableProperty targetProperty, Func<TSource, TProperty> getter,
            BindingMode mode = BindingMode.Default, IValueConverter? converter = null) =>
            self.SetBinding(targetProperty, new Internals.TypedBinding<TSource, TProperty>(source => (getter(source), true), null, null) { Mode = mode });

        // The stand-in shows the light theme.
        public static void SetAppThemeColor(this BindableObject self, BindableProperty targetProperty, Color? light, Color? dark) =>
            self.SetValue(targetProperty, light);
    }
}

namespace Microsoft.Maui.Controls.Internals
{
    public sealed class TypedBinding<TSource, TProperty> : BindingBase
    {
        public TypedBinding(Func<TSource, (TProperty value, bool success)> getter, Action<TSource, TProperty>? setter,
            Tuple<Func<TSource, object>, string>[]? handlers)
        {
        }
    }
}
