namespace RENLABEX.EntityLayer.TCP
{
    /// <summary>
    /// The board types on the system
    /// </summary>
    public enum BoardType : byte
    {
        /// <summary>
        /// Microchip 18 chip
        /// </summary>
        Microchip18F = 1,
        /// <summary>
        /// Microchip 30 chip
        /// </summary>
        Microchip30F = 2,
        /// <summary>
        /// EIDC NG board
        /// </summary>
        EIDCPlusBoard = 3
    }

    /// <summary>
    /// The device types on the system
    /// </summary>
    public enum DeviceType : byte
    {
        /// <summary>
        /// Implicitly 0, so a default or unset DeviceType reads as Unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// Values follow declaration order (Physical 1, Virtual 2), so reordering changes stored
        /// bytes.
        /// </summary>
        Physical,
        Virtual
    }
}
