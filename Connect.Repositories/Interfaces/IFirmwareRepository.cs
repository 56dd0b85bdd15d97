using System.Collections.Generic;
using System.Threading.Tasks;
using Connect.Models.Entities;
using Connect.Models.EventHandlers;
using Connect.Models.REST;

namespace Connect.Repositories.Interfaces;

/// <summary>
/// Inherits Init(bool) from IRepository, so callers can bootstrap firmware repositories through
/// that shared interface alongside the list, read and save members declared here.
/// </summary>
public interface IFirmwareRepository : IRepository
{
    /// <summary>
    /// This event is nullable and stays null until a handler subscribes, so an implementation must
    /// null-check it before raising it. Otherwise the raise throws.
    /// </summary>
    event UpdateDeviceEventHandler? UpdateDeviceAsync;
    /// <summary>
    /// The same null rule as UpdateDeviceAsync applies here.
    /// </summary>
    event StatusTextEventHandler? StatusUpdateAsync;

    /// <returns>List of available Certificates for the downloadable sorter</returns>
    Task<List<CertificateFile>> GetCertificateListAsync();

    /// <returns>List of available firmware for the downloadable sorter</returns>
    Task<List<FirmwareFile>> GetFirmwareListAsync();

    /// <summary>
    /// Saves the given <paramref name="entity" /> to the <see cref="AppSettings.RegistrationFirmwareFolder"/>,
    /// and to the local folder if set
    /// </summary>
    Task<bool> SaveCertificateFileLocallyAsync(CertificateFile entity);

    /// <summary>
    /// Saves the given <paramref name="entity" /> to the <see cref="AppSettings.RegistrationCertificateFile" />,
    /// and to the local folder if set
    /// </summary>
    Task<bool> SaveFirmwareFileLocallyAsync(FirmwareFile entity);

    /// <summary>
    /// Reads <see cref="FirmwareFile" /> from the local firmware directory, and returns it
    /// </summary>
    FirmwareFile ReadLocalFirmwareFile(string filename);

    /// <summary>
    /// Reads <see cref="CertificateFile" /> from the local firmware directory, and returns it
    /// </summary>
    CertificateFile ReadLocalCertificateFile(string filename);

    /// <summary>
    /// Saves the given <see cref="file"/> to <see cref="AppSettings.LocalFirmwareFolder"/>
    /// </summary>
    void SaveLocalCertificateFile(CertificateFile file);

    /// <summary>
    /// Saves the given <see cref="file"/> to <see cref="AppSettings.LocalFirmwareFolder"/>
    /// </summary>
    void SaveLocalFirmwareFile(FirmwareFile file);

    /// <summary>
    /// Saves the given <see cref="CertificateFile" /> to the <see cref="AppSettings.RegistrationCertificateFile" />
    /// </summary>
    Task<bool> SaveRemoteCertificateFileAsync(CertificateFile file);

    /// <summary>
    /// Saves the given <see cref="FirmwareFile" /> to the <see cref="AppSettings.RegistrationFirmwareFile" />
    /// </summary>
    Task<bool> SaveRemoteFirmwareFileAsync(FirmwareFile file);
}
