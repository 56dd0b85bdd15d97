using System.Text;

namespace Connect.Comms;

/// <summary>
/// Builds a log message in the marked-up form the in-memory log sink splits up:
/// ⓜmethodⓜ, the count of parameters (₀..₅), ⁰param⁰ ¹param¹, 🅼message🅼, 🅲content🅲, 🅳device🅳.
/// </summary>
internal static class UnifiedLogger
{
    public const string CurrentMethod = "ⓜ";
    public const string Message = "🅼";
    public const string JsonContent = "🅲";
    public const string Device = "🅳";

    public static (string Key, object? Value) Param0(object? value) => ("⁰", value);

    public static (string Key, object? Value) Param1(object? value) => ("¹", value);

    /// <summary>
    /// Joins the parts, each between its marks, in the given order.
    /// </summary>
    public static string Format(params (string Key, object? Value)[] parts)
    {
        // Counts Param0 and Param1 parts anywhere in the list, not only those after the method.
        var parameters = parts.Count(part => part.Key is "⁰" or "¹");
        var message = new StringBuilder();

        foreach (var (key, value) in parts)
        {
            message.Append(key).Append(value).Append(key);

            // Adds a subscript digit for the parameter count. Format((CurrentMethod, "Open"),
            // Param0(5)) yields "ⓜOpenⓜ₁⁰5⁰". A null value appends nothing between its marks.
            if (key == CurrentMethod)
                message.Append((char)('₀' + parameters));
        }

        return message.ToString();
    }
}
