/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class POSTAttribute : System.Attribute
{
    public bool Value { get; set; }

    public POSTAttribute() { Value = true; }
    public POSTAttribute(bool value)
    {
        Value = value;
    }
}
