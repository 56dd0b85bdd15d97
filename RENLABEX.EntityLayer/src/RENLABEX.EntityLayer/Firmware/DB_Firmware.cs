using RENLABEX.EntityLayer.Enums;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// Represents a firmware update containing firmware metadata and update information
    /// </summary>
    public class FirmwareUpdate : UpdateRecord
    {
        /// <summary>
        /// Initializes a new instance of the FirmwareUpdate class
        /// </summary>
        public FirmwareUpdate()
        {
        }

    }
}
