namespace Common.Library.Attributes;

/// <summary>
/// Indicates that the requested enum is only valid for EIDC32 devices.
/// </summary>
public class EIDC32OnlyAttribute : System.Attribute
{
    /// <summary>
    /// No AttributeUsage is declared, so this attribute may go on any target.
    /// </summary>
    public bool Value { get; set; }

    public EIDC32OnlyAttribute() { Value = true; }
    public EIDC32OnlyAttribute(bool value)
    {
        Value = value;
    }
}
