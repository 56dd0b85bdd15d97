using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.Firmware;

/// <summary>
/// Organize the data in a firmware update zip file
/// </summary>
public sealed class ParsedFirmware : CommonBase
{
    /// <summary>
    /// Generic firmware update package (can have different architecture and/or generation/device model
    /// </summary>
    public DownloadSet FirmwareFile { get; set; }
    
    /// <summary>
    /// Web files to transfer to the device webroot (eg: https://device/files/)
    /// </summary>
    public DownloadSet WebFiles { get; set; }

    /// <summary>
    /// Database file sets (for different hardware generation devices)
    /// </summary>
    public DownloadSet DatabaseFiles { get; set; }

    /// <summary>
    /// All the certificate files to transfer
    /// </summary>
    public DownloadSet CertificateFiles { get; set; }

    /// <summary>
    /// Flag to say whether the firmware is intended for a plus model (format and location of xml file)
    /// </summary>
    public bool IsPlus { get; set; }

    /// <summary>
    /// File name and data successfully parsed
    /// </summary>
    public bool IsValid { get; set; }

    /// <summary>
    /// Name of the firmware zip file
    /// </summary>
    public string Filename { get; set; }

    /// <summary>
    /// (Model) Device the firmware update is intended for 
    /// </summary>
    public string Device { get; set; }

    /// <summary>
    /// Overall version of the firmware in the zip file
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// Sha-256 hash of the firmware file data
    /// </summary>
    public string Hash { get; set; }

    /// <summary>
    /// File name (key) and data (value)
    /// </summary>
    public Dictionary<string, byte[]> Files { get; set; }

    /// <summary>
    /// Content of the whole zip file
    /// </summary>
    public byte[] RawData { get; set; }

    /// <summary>
    /// Version numbers and other folder info for all the files in the firmware update
    /// </summary>
    public UpgradeFileDataSet Instructions { get; set; }

	/// <summary>
	/// Default constructor
	/// </summary>
	public ParsedFirmware()
    {
        // Each set is created up front so parsing can fill them without null checks.
        FirmwareFile = new DownloadSet();
        WebFiles = new DownloadSet();
        DatabaseFiles = new DownloadSet();
        CertificateFiles = new DownloadSet();

        // IsPlus defaults to true, and IsValid stays false until the parsed file name and data are
        // confirmed.
        IsPlus = true;
        IsValid = false;
        Filename = string.Empty;
        Device = string.Empty;
        // Placeholder for a firmware that has not been parsed; the filename constructor uses
        // "99.99.99" instead when the version is missing.
        Version = "0.0.0";
        Hash = string.Empty;

        // Empty rather than null, so Files and RawData can be enumerated or measured straight
        // away.
        RawData = [];
        Files = [];
        Instructions = new UpgradeFileDataSet();
    }

    /// <summary>
    /// Constructor using _static empty
    /// </summary>
    public ParsedFirmware(bool isEmpty)
        : this()
    {
        // Chains to the default constructor so every set and field exists before the flag is set.
        IsEmpty = isEmpty;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="filename">Name of zip file</param>
    /// <param name="version">Version in firmware instruction xml file</param>
    public ParsedFirmware(string filename, string version)
        : this()
    {
        Filename = filename;

        // Null and empty versions are treated alike and replaced by "99.99.99".
        if (!string.IsNullOrEmpty(version))
        {
            Version = version;
        }
        else
        {
            Version = "99.99.99";
        }
    }
}
