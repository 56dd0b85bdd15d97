/*
 * Decodes a point's one-byte status into eight flags, one per bit, from FINAL_VALUE at 0x80 down
 * to INTERNAL_VALUE at 0x01. SetValue stores the raw byte in Bits and recomputes every flag from
 * it. ToString lists the flags that are set as short tags.
 */
namespace Connect.Models.TCP;

public sealed class CmdPointStatus
{
    public const int FINAL_VALUE = 0x80;
    public const int SCHEDULE = 0x40;
    public const int OVERRIDE_VALUE = 0x20;
    public const int OVERRIDE_FLAG = 0x10;
    public const int INVERT_BIT = 0x08;
    public const int ARMED = 0x04;
    public const int TROUBLE = 0x02;
    public const int INTERNAL_VALUE = 0x01;

    /// <summary>
    /// Holds the last byte given to SetValue; writing Bits or a flag directly does not update the
    /// other.
    /// </summary>
    public byte Bits { get; set; }
    public bool FinalValue { get; set; }
    public bool Schedule { get; set; }
    public bool OverrideValue { get; set; }
    public bool OverrideFlag { get; set; }
    public bool InvertBit { get; set; }
    public bool Armed { get; set; }
    public bool Trouble { get; set; }
    public bool InternalValue { get; set; }

    /// <summary> Default constructor to set the bits to 0. </summary>
    public CmdPointStatus()
    {
        Bits = 0;
        FinalValue = false;
        Schedule = false;
        OverrideValue = false;
        OverrideFlag = false;
        InvertBit = false;
        Armed = false;
        Trouble = false;
        InternalValue = false;
    }

    /// <summary> Constructor that chains SetValue() to set all the bits to the bits of parameter: status. </summary>
    public CmdPointStatus(byte status)
    {
        SetValue(status);
    }

    public void SetValue(byte byteValue)
    {
        // If the byte equals Bits, the flags are left alone, so a flag changed through its own
        // setter stays changed.
        if (Bits == byteValue) { return; }
        Bits = byteValue;
        // Each flag tests its own bit; 0x85, for example, sets FinalValue, Armed and InternalValue
        // and clears the rest.
        FinalValue = ((byteValue & FINAL_VALUE) != 0);
        Schedule = ((byteValue & SCHEDULE) != 0);
        OverrideValue = ((byteValue & OVERRIDE_VALUE) != 0);
        OverrideFlag = ((byteValue & OVERRIDE_FLAG) != 0);
        InvertBit = ((byteValue & INVERT_BIT) != 0);
        Armed = ((byteValue & ARMED) != 0);
        Trouble = ((byteValue & TROUBLE) != 0);
        InternalValue = ((byteValue & INTERNAL_VALUE) != 0);
    }

    public override string ToString()
    {
        string output = string.Empty;
        if (FinalValue) { output += "FINAL "; }
        if (Schedule) { output += "SCHED "; }
        if (OverrideValue) { output += "OVRVAL "; }
        if (OverrideFlag) { output += "OVRFLAG "; }
        if (InvertBit) { output += "INVERT "; }
        if (Armed) { output += "ARMED "; }
        if (Trouble) { output += "TRBL "; }
        if (InternalValue) { output += "INTL "; }
        // 0x85 gives "FINAL ARMED INTL" and 0 gives an empty string; Trim drops the trailing
        // space.
        return output.Trim();
    }
}
