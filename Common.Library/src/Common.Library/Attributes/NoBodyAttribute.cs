namespace Common.Library.Attributes;

/// <summary>
/// Indicates that the request has no body.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NoBodyAttribute : System.Attribute
{
    public bool Value { get; set; }

    /// <summary>
    /// A bare [NoBody] sets Value to true; pass false to negate.
    /// </summary>
    public NoBodyAttribute() { Value = true; }
    public NoBodyAttribute(bool value)
    {
        Value = value;
    }
}
