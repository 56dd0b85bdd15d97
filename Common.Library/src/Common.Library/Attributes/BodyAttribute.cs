namespace Common.Library.Attributes;

/// <summary>
/// Must be used with the RequestAttribute defining the body type.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class BodyAttribute : System.Attribute
{
    /// <summary>
    /// Stays null when the parameterless constructor is used.
    /// </summary>
    public Type? Value { get; set; }

    public BodyAttribute() { }
    public BodyAttribute(Type? value)
    {
        Value = value;
    }
}
