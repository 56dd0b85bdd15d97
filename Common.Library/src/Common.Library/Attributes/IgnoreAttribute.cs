/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class IgnoreAttribute : System.Attribute
{
    public bool Value { get; set; }

    public IgnoreAttribute() { Value = true; }
    public IgnoreAttribute(bool value)
    {
        Value = value;
    }
}
