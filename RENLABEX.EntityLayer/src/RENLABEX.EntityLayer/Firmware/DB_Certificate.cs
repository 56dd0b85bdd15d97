using RENLABEX.EntityLayer.Enums;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// Represents a certificate update containing certificate metadata and file information
    /// </summary>
    public class CertificateUpdate : UpdateRecord
    {
        /// <summary>
        /// Initializes a new instance of the CertificateUpdate class
        /// </summary>
        public CertificateUpdate()
        {
        }
    }
}
