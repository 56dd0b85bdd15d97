/*
 * Field-only attribute holding an optional Type; the parameterless constructor leaves Value null.
 */
namespace Common.Library.Attributes;

[AttributeUsage(AttributeTargets.Field)]
public class ResponseAttribute : System.Attribute
{
    public Type? Value { get; set; }

    public ResponseAttribute() { }
    public ResponseAttribute(Type? value)
    {
        Value = value;
    }
}
