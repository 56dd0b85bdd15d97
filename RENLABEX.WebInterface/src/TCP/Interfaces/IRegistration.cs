/*
 * Declares fetching of certificate and firmware file lists and of single files by name and URL;
 * nullable results allow for nothing coming back.
 */
namespace RENLABEX.WebInterface.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using RENLABEX.EntityLayer.Entities;

    public interface IRegistration
    {
        Task<ICollection<CertificateFile>?> GetCertificateFilesAsync();
        Task<ICollection<FirmwareFile>?> GetFirmwareFilesAsync();
        Task<byte[]?> FetchFileAsync(string filename, string url);
        Task<byte[]?> FetchFileAsync(string filename, string url, bool tryHttps);
    }
}
