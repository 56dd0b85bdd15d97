namespace Connect.Models.Enums;

/// <summary>
/// enumerates the point status bits
/// </summary>
[Flags]
public enum StatusBits : byte
{
    /// <summary>
    /// The internal value
    /// </summary>
    InternalValue = 0x01,   // Electrical Input
    /// <summary>
    /// The trouble
    /// </summary>
    Trouble = 0x02,
    /// <summary>
    /// The armed
    /// </summary>
    Armed = 0x04,
    /// <summary>
    /// The invert
    /// </summary>
    Invert = 0x08,
    /// <summary>
    /// The override enabled
    /// </summary>
    OverrideEnabled = 0x10,
    /// <summary>
    /// The override value
    /// </summary>
    OverrideValue = 0x20,
    /// <summary>
    /// The schedule       (0x40)
    /// </summary>
    Schedule = 0x40,
    /// <summary>
    /// The final value    (0x80)
    /// </summary>
    FinalValue = 0x80
}
