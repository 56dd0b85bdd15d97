/*
 * Field-only attribute carrying a boolean flag that is true unless the constructor is given false.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class DELETEAttribute : System.Attribute
{
    public bool Value { get; set; }

    public DELETEAttribute() { Value = true; }
    public DELETEAttribute(bool value)
    {
        Value = value;
    }
}
