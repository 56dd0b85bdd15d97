namespace Connect.Models.Firmware
{
    /// <summary>
    /// Firmware files in the firmware update (inner device zip) -supports multiple cpu/architecture configurations
    /// </summary>
    public sealed class FirmwareUpdate : UpdateRecord
    {
    }
}
