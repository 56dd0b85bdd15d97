/*
 * Decodes one status byte into eight boolean flags, one per bit, and keeps the raw byte in Bits.
 * SetValue does the decoding, and ToString lists the flags that are set as short tags. The flags
 * have independent setters, so assigning one later does not change Bits, and assigning Bits does
 * not change the flags.
 */
namespace RENLABEX.EntityLayer.TCP
{
    public class CmdPointStatus
    {
        /// <summary>
        /// The masks run from the high bit 0x80 down to the low bit 0x01, one flag each.
        /// </summary>
        public const int FINAL_VALUE = 0x80;
        public const int SCHEDULE = 0x40;
        public const int OVERRIDE_VALUE = 0x20;
        public const int OVERRIDE_FLAG = 0x10;
        public const int INVERT_BIT = 0x8;
        public const int ARMED = 0x4;
        public const int TROUBLE = 0x2;
        public const int INTERNAL_VALUE = 0x1;

        public byte Bits { get; set; }
        public bool FinalValue { get; set; }
        public bool Schedule { get; set; }
        public bool OverrideValue { get; set; }
        public bool OverrideFlag { get; set; }
        public bool InvertBit { get; set; }
        public bool Armed { get; set; }
        public bool Trouble { get; set; }
        public bool InternalValue { get; set; }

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

        public CmdPointStatus(byte status)
        {
            SetValue(status);
        }

        public void SetValue(byte byteValue)
        {
            Bits = byteValue;
            // Each flag is true when its mask bit is set; for example 0x84 sets FinalValue and
            // Armed and clears the other six.
            FinalValue = (byteValue & FINAL_VALUE) != 0;
            Schedule = (byteValue & SCHEDULE) != 0;
            OverrideValue = (byteValue & OVERRIDE_VALUE) != 0;
            OverrideFlag = (byteValue & OVERRIDE_FLAG) != 0;
            InvertBit = (byteValue & INVERT_BIT) != 0;
            Armed = (byteValue & ARMED) != 0;
            Trouble = (byteValue & TROUBLE) != 0;
            InternalValue = (byteValue & INTERNAL_VALUE) != 0;
        }

        public override string ToString()
        {
            var text = string.Empty;
            if (FinalValue)
                text += "FINAL ";
            if (Schedule)
                text += "SCHED ";
            if (OverrideValue)
                text += "OVRVAL ";
            if (OverrideFlag)
                text += "OVRFLAG ";
            if (InvertBit)
                text += "INVERT ";
            if (Armed)
                text += "ARMED ";
            if (Trouble)
                text += "TRBL ";
            if (InternalValue)
                text += "INTL ";
            // Tags are added from the high bit to the low bit, each followed by a space; Trim
            // drops the last space, and with no flags set the result is an empty string.
            return text.Trim();
        }
    }
}
