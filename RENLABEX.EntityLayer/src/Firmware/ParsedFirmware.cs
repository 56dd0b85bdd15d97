/*
 * Holds the result of parsing a firmware package: its raw bytes, named files, four DownloadSet
 * groups and the upgrade instructions. The parameterless constructor gives every reference
 * property an empty value, so none starts out null. It also sets IsPlus to true and IsValid to
 * false.
 */
using System.Collections.Generic;

namespace RENLABEX.EntityLayer.Firmware;

public class ParsedFirmware
{
    public string Filename { get; set; }
    public string Device { get; set; }
    public string Version { get; set; }
    public string Hash { get; set; }
    public Dictionary<string, byte[]> Files { get; set; }
    public byte[] RawData { get; set; }
    public DownloadSet FirmwareFile { get; set; }
    public DownloadSet WebFiles { get; set; }
    public DownloadSet DatabaseFiles { get; set; }
    public DownloadSet CertificateFiles { get; set; }
    public bool IsPlus { get; set; }
    public bool IsValid { get; set; }
    public UpgradeFileDataSet Instructions { get; set; }

    public ParsedFirmware()
    {
        FirmwareFile = new DownloadSet();
        WebFiles = new DownloadSet();
        DatabaseFiles = new DownloadSet();
        CertificateFiles = new DownloadSet();
        IsPlus = true;
        IsValid = false;
        Filename = string.Empty;
        Device = string.Empty;
        Version = "0.0.0";
        Hash = string.Empty;
        RawData = [];
        Files = [];
        Instructions = new UpgradeFileDataSet();
    }

    /// <summary>
    /// Runs the parameterless constructor first, so every property except Filename and Version
    /// keeps its default. A null or empty version becomes 99.99.99 rather than the parameterless
    /// default of 0.0.0.
    /// </summary>
    public ParsedFirmware(string filename, string version) : this()
    {
        Filename = filename;
        if (!string.IsNullOrEmpty(version))
        {
            Version = version;
        }
        else
        {
            Version = "99.99.99"; // Default version if not provided
        }
    }
}
