/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class PUTAttribute : System.Attribute
{
    public bool Value { get; set; }

    public PUTAttribute() { Value = true; }
    public PUTAttribute(bool value)
    {
        Value = value;
    }
}
