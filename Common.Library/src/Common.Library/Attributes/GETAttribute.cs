/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class GETAttribute : System.Attribute
{
    public bool Value { get; set; }

    public GETAttribute() { Value = true; }
    public GETAttribute(bool value)
    {
        Value = value;
    }
}
