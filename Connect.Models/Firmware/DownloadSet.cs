using System.ComponentModel.Design;
using System.Text.Json.Serialization;
using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.Firmware;

/// <summary>
/// All the information required to send files to a DNX
/// </summary>
public sealed class DownloadSet
{       
    /// <summary>
    /// Type of files being sent
    /// </summary>
    public FileTypes FileType { get; set; }

    /// <summary>
    /// Folder to send files to (web files normally)
    /// </summary>
    public string Folder { get; set; }

    /// <summary>
    /// Version of the set of files
    /// </summary>
    public string Version { get; set; }
    
    /// <summary>
    /// Which Connect version this update was released with
    /// </summary>
    public string ReleasedWith { get; set; }
    
    /// <summary>
    /// What hardware generation is this update for
    /// </summary>
    public string Generation { get; set; }

    /// <summary>
    /// Listing of all files to send
    /// </summary>
    public List<DownloadFile> Files { get; set; }

	/// <summary>
	/// Does download set contain any files
	/// </summary>
	public bool HasFiles => Files.Count > 0;

    /// <summary>
    /// Default constructor
    /// </summary>
    public DownloadSet()
    {
        // Everything starts empty rather than null, so HasFiles is false and ToString prints no
        // nulls.
        FileType = FileTypes.NOT_SET;
        Files = [];
        Folder = string.Empty;
        Version = string.Empty;
        ReleasedWith = string.Empty;
        Generation = string.Empty;
    }

    /// <summary>
    /// Constructor for generic file types (Not Web, DB, nor Certs)
    /// </summary>
    /// <param name="fileType">Type of file in download set</param>
    public DownloadSet(FileTypes fileType, string generation, string version)
        : this()
    {
         // Used for generic files, so Folder and ReleasedWith stay empty.
         FileType = fileType;
         Generation = generation;
         Version = version;
    }

    /// <summary>
    /// Constructor for web file types
    /// </summary>
    /// <param name="fileType">Type of file in download set</param>
    /// <param name="folder">Where to save the list of files</param>
    /// <param name="releaseWith">Version of Fusion this set of files is released in</param>
    public DownloadSet(FileTypes fileType, string generation, string version, string folder, string releaseWith)
        : this(fileType, generation, version)
    {
        // A null folder becomes empty; releaseWith is stored as given.
        Folder = folder ?? "";
        ReleasedWith = releaseWith;
    }

    /// <summary>
    /// Display the file information in a resource collection
    /// </summary>
    /// <returns>File Type - Version - ReleaseWith - Folder</returns>
    public override string ToString()
    {
        // Labelled fields on one line; empty values still print their label.
        return $"FileType: {FileType}, Generation: {Generation}, Version: {Version}, Folder: {Folder}, ReleasedWith: {ReleasedWith}";
    }
}
