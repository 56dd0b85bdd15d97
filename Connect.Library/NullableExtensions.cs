/*
 * Turns a possibly null value into a non-null one, or throws InvalidOperationException with a
 * localized message naming the caller's expression.
 */
using System;
using System.Runtime.CompilerServices;

namespace Connect.Library;

public static class NullableExtensions
{
    /// <summary>
    /// The struct and class overloads are needed because T? means Nullable&lt;T&gt; for value types
    /// but only an annotation for reference types.
    /// </summary>
    public static T ThrowIfNull<T>(this T? input, [CallerArgumentExpression(nameof(input))] string? description = null)
        where T : struct
    {
        return input ?? ThrowMustNotBeNull<T>(description);
    }

    public static T ThrowIfNull<T>(this T? input, [CallerArgumentExpression(nameof(input))] string? description = null)
        where T : class
    {
        return input ?? ThrowMustNotBeNull<T>(description);
    }

    /// <summary>
    /// Declared to return T so it can stand after ??, though it always throws.
    /// </summary>
    private static T ThrowMustNotBeNull<T>(string? description)
    {
        throw new InvalidOperationException(String.Format(DisplayStrings.MustNotBeNull, description));
    }
}
