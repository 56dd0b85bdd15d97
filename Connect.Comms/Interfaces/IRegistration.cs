using System.Net.NetworkInformation;
using Connect.Models.Entities.ListClasses;

namespace Connect.Comms.Interfaces;
/// <summary>
/// An interface for accessing the controller's registration server and parsing responses.
/// </summary>
public interface IRegistration
{
    /// <summary>
    /// Gets a list and/or content of certificates asynchronously.
    /// </summary>
    /// <returns>
    /// A <see cref="CertificateList"/> object containing a list of certificate files and their associated
    /// contents if available.
    /// </returns>
    Task<CertificateList> GetCertificateFilesAsync();

    /// <summary>
    /// Gets a list of firmware files for a controller asynchronously.
    /// </summary>
    /// <returns>
    /// A <see cref="FirmwareList"/> object containing a list of firmware files
    /// and their associated information.
    /// </returns>
    Task<FirmwareList> GetFirmwareFilesAsync();

    /// <summary>
    /// Fetches a file from the server asynchronously.
    /// </summary>
    /// <param name="filename">The name of the file.</param>
    /// <returns>A byte array containing the requested file.</returns>
    Task<byte[]> FetchFileAsync(string filename, string url);

    /// <summary>
    /// Fetches a file from the server asynchronously.
    /// </summary>
    /// <param name="filename">The name of the file.</param>
    /// <param name="tryHttps">Indicates whether to attempt using HTTPS for the connection.</param>
    /// <returns>A byte array containing the requested file.</returns>
    Task<byte[]> FetchFileAsync(string filename, string url, bool tryHttps);
}
