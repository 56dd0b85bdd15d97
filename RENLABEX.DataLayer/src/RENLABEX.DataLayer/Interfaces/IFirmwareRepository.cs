/*
 * Declares storage for firmware and certificate files. It lists them, reads local copies by
 * filename, and saves them locally or remotely. It extends IRepository and raises device-update
 * and status-text events.
 */
using System.Collections.ObjectModel;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.EventHandlers;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface IFirmwareRepository : IRepository
    {
        Task<ObservableCollection<CertificateFile>> GetCertificateListAsync();
        Task<ObservableCollection<FirmwareFile>> GetFirmwareListAsync();
        Task<bool> SaveCertificateFileLocallyAsync(CertificateFile entity);
        Task<bool> SaveFirmwareFileLocallyAsync(FirmwareFile entity);
        FirmwareFile ReadLocalFirmwareFile(string filename);
        CertificateFile ReadLocalCertificateFile(string filename);

        /// <summary>
        /// These local saves are synchronous and return nothing, unlike the async saves that report
        /// success as a bool.
        /// </summary>
        void SaveLocalCertificateFile(CertificateFile file);
        void SaveLocalFirmwareFile(FirmwareFile file);
        Task<bool> SaveRemoteCertificateFileAsync(CertificateFile file);
        Task<bool> SaveRemoteFirmwareFileAsync(FirmwareFile file);

        public event UpdateDeviceEventHandler UpdateDeviceAsync;
        public event StatusTextEventHandler StatusUpdateAsync;
    }
}
