/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class PlusAttribute : System.Attribute
{
    public bool Value { get; set; }

    public PlusAttribute() { Value = true; }
    public PlusAttribute(bool value)
    {
        Value = value;
    }
}
