namespace Connect.Models.Firmware;

/// <summary>
/// CRC16 of a file sent to an EIDC Plus.
/// </summary>
public static class StandardCrc16Impl
{
	/// <summary>
	/// CRC16/Modbus: polynomial 0xA001 (reflected 0x8005), initial value 0xFFFF.
	/// </summary>
	public static ushort ModBus(byte[] data)
	{
		// Bits are processed low bit first: each byte is XORed into the low byte, then shifted out
		// right eight times. Empty data returns 0xFFFF.
		ushort crc = 0xFFFF;
		foreach (byte b in data)
		{
			crc ^= b;
			for (int i = 0; i < 8; i++)
				crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
		}
		return crc;
	}
}
