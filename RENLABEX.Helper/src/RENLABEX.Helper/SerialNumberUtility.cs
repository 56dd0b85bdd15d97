using Common.Library; // for Global.IsUnknown

namespace RENLABEX.Helper;

public static class SerialNumberUtility
{
    /// <summary>
    /// Converts a Serial Number to a MAC Address
    /// </summary>
    /// <param name="serialNumber">Serial Number</param>
    /// <param name="adjusted">output indicator, always false</param>
    /// <returns>min 00-14-E4-00-00-00, max 00-14-E4-FF-FF-FF</returns>
    /// <exception cref="ArgumentOutOfRangeException">if the serial number is greater than 16777215</exception>
    public static string ConvertSerialToMACAddress(ulong serialNumber, out bool adjusted)
    {
        adjusted = false;

        if (serialNumber > 0xFFFFFF) //maximum 3 bytes allowed 
        {
            throw new ArgumentOutOfRangeException(nameof(serialNumber));
        }

        // GetBytes returns 8 bytes in machine order. On little-endian hosts, reversing puts the
        // most significant byte first.
        var bytes = BitConverter.GetBytes(serialNumber).ToList();
        bytes.Reverse();

        if (bytes.Count > 3)
        {
            // Keeps the last three bytes, which are the lowest-order ones. The range check
            // guarantees the dropped bytes are zero. Example: 1193046 (0x123456) gives "123456",
            // then 00-14-E4-12-34-56.
            bytes.RemoveRange(0, bytes.Count - 3);
        }

        return HexSerialToMACAddress(ToHexString(bytes.ToArray()));
    }

    public static string ConvertSerialToMACAddress(string serialNumber, out bool adjusted)
    {
        adjusted = false;

        //serial number is ulong, needs ulong.TryParse()
        if (!ulong.TryParse(serialNumber, out var ul))
        {
            // Null, empty, negative or non-numeric input returns an empty string instead of
            // throwing.
            return string.Empty;
        }

        if (ul > 0xFFFFFF) //maximum 3 bytes allowed 
        {
            throw new ArgumentOutOfRangeException(nameof(serialNumber));
        }

        var bytes = BitConverter.GetBytes(ul).ToList();
        bytes.Reverse();

        if (bytes.Count > 3)
        {
            bytes.RemoveRange(0, bytes.Count - 3);
        }

        return HexSerialToMACAddress(ToHexString(bytes.ToArray()));
    }

    public static string HexSerialToMACAddress(string serialNumber)
    {
        // Only the first six characters are used. A shorter string throws
        // IndexOutOfRangeException.
        return $"{"00-14-E4"}-{serialNumber[0]}{serialNumber[1]}-{serialNumber[2]}{serialNumber[3]}-{serialNumber[4]}{serialNumber[5]}";
    }

    /// <summary>
    /// Converts a byte array to a hex string.
    /// </summary>
    private static string ToHexString(byte[] bytes)
    {
        char[] hexChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
        var chars = new char[bytes.Length * 2];
        for (var i = 0; i < bytes.Length; i++)
        {
            var b = bytes[i];
            chars[i * 2] = hexChars[b >> 4];
            chars[i * 2 + 1] = hexChars[b & 0xF];
        }

        return new string(chars);
    }

    public static string ConvertMACAddressToSerial(string macAddress, out string errorMessage)
    {
        errorMessage = string.Empty;

        if (Global.IsUnknown(macAddress))
        {
            return "UNKNOWN";
        }

        try
        {
            // Only dots and dashes are stripped. Fewer than twelve characters, or non-hex serial
            // digits, throw and are handled by the catch. Characters past the twelfth are ignored.
            var sanitizedMac = macAddress.Trim().Replace(".", "").Replace("-", "");

            // Characters 0-5 are the Oui
            if (sanitizedMac[..6] != "0014E4")
            {
                return "UNKNOWN";
            }

            // Characters 6-11 are the serial number
            var serial = Convert.ToUInt64(sanitizedMac.Substring(6, 6), 16);
            return serial.ToString();
        }
        catch (Exception e)
        {
            errorMessage = "Error converting MAC Address \"" + macAddress + "\" to Serial Number: " + e.Message;
            return "UNKNOWN";
        }
    }
}
