/*
 * Declares firmware and certificate handling: reading files or raw bytes into the settable
 * ParsedFirmware, turning it into a FirmwareFile record, saving locally, sending to a Gizmo and
 * awaiting its reboot.
 */
namespace RENLABEX.WebInterface.Interfaces
{
    using System.Threading.Tasks;

    using RENLABEX.EntityLayer;
    using RENLABEX.EntityLayer.Entities;
    using RENLABEX.EntityLayer.EventHandlers;
    using RENLABEX.EntityLayer.Firmware;
    using RENLABEX.EntityLayer.REST;

    public interface IFirmwareHandler
    {
        ParsedFirmware? ParsedFirmware { get; set; }

        event StatusTextEventHandler? StatusUpdateAsync;

        string HashData(byte[] data);
        bool ReadFirmwareFile(string fileName);
        CertificateFile? ReadCertificateFile(string filename);
        /// <summary>
        /// This overload also takes a version string alongside the file name.
        /// </summary>
        bool ReadFirmwareFile(string filename, string version);
        bool ReadFirmwareData(byte[] data);
        FirmwareFile? ToRecord();
        void SaveToLocalFolder(CertificateFile? firmware, bool deleteOldFile);
        void SaveToLocalFolder(FirmwareFile? firmware, bool deleteOldFile);
        Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo);
        Task<bool> WaitForRebootAsync(Gizmo gizmo);
    }
}
