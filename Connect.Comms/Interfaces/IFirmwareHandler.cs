using Connect.Models.Entities;
using Connect.Models.EventHandlers;
using Connect.Models.Firmware;
using Connect.Models.REST;

namespace Connect.Comms.Interfaces;

/// <summary>
/// Represents a handler for firmware files, providing functionality to read, validate, save, 
/// and send firmware to connected devices. Implementations of this interface handle the parsing, 
/// hashing, and communication of firmware files.
/// </summary>

public interface IFirmwareHandler
{
    /// <summary>
    /// Nullable, so callers must handle a handler that holds no parsed firmware.
    /// </summary>
    ParsedFirmware? ParsedFirmware { get; set; }
    /// <summary>
    /// Subscribers receive status text through the StatusTextEventHandler delegate; nothing in the
    /// signature makes the event asynchronous.
    /// </summary>
    event StatusTextEventHandler StatusUpdateAsync;

    /// <summary>
    /// Returns the hash as text, so it can be compared with or stored alongside file records.
    /// </summary>
    string HashData(byte[] data);

    /// <summary>
    /// Reads a firmware file from the local firmware folder *or its subfolders*.
    /// </summary>
    /// <param name="fileName">The path to the file.</param>
    bool ReadFirmwareFile(string fileName);

    /// <summary>
    /// Reads the given file as a certificate file
    /// </summary>
    /// <param name="filename">The certificate file to be read.</param>
    /// <returns>A <see cref="CertificateFile"/> object representing the parsed certificate.</returns>
    public CertificateFile? ReadCertificateFile(string filename);

    /// <summary>
    /// Reads a firmware file from the local firmware folder *or its subfolders*.
    /// </summary>
    /// <param name="version">The firmware version or target to read.</param>
    /// <param name="filename">The firmware file name to read.</param>
    bool ReadFirmwareFile(string filename, string version);

    /// <summary>
    /// Takes firmware already in memory, as opposed to the file-reading overloads above.
    /// </summary>
    bool ReadFirmwareData(byte[] data);

    /// <summary>
    /// Callers must handle a null result.
    /// </summary>
    FirmwareFile? ToRecord();

    /// <summary>
    /// The two overloads differ only in the record type being saved.
    /// </summary>
    void SaveToLocalFolder(CertificateFile firmware, bool deleteOldFile);

    void SaveToLocalFolder(Models.Entities.FirmwareFile firmware, bool deleteOldFile);

    /// <summary>
    /// Send firmware from registration server to device.
    /// </summary>
    /// <remarks>
    /// Since these firmware(s) are always assumed to be compatible with each other,
    /// only the main firmware is checked for firmware confirm errors, if only a firmware image is sent.
    /// </remarks>
    /// <param name="firmware">A <see cref="FirmwareFile"/> object containing the root and alt firmware</param>
    /// <param name="gizmo"><see cref="Gizmo"/> object containing information about the device</param>
    /// <returns>A <see cref="SendFileResults"/> object containing results of the controller response</returns>
    Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo);

    /// <summary>
    /// Waits for the device to reboot
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>False if time expires, otherwise true</returns>
    Task<bool> WaitForRebootAsync(Gizmo gizmo);
}
