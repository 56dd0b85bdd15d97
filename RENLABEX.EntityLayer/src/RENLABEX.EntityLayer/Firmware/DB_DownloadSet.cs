using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// A group of DownloadFile entries that share one file type, generation and version.
    /// </summary>
    public class DownloadSet
    {
        /// <summary>
        /// Represents the type of file, used to categorize or distinguish different file formats
        /// or content types within the system.
        /// </summary>
        public FileTypes FileType { get; set; }

        /// <summary>
        /// Represents the folder path where downloads are located.
        /// </summary>
        public string Folder { get; set; }

        /// <summary>
        /// Represents the version of the update or file download set.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Represents the release version with which the download set is associated.
        /// </summary>
        public string ReleasedWith { get; set; }

        /// <summary>
        /// Represents the generation of the update or file download set.
        /// </summary>
        public string Generation { get; set; }

        /// <summary>
        /// Represents a collection of files included in the download set.
        /// </summary>
        public List<DownloadFile> Files { get; set; }

        /// <summary>
        /// Files must not be null. Every constructor assigns a list, but the setter accepts null.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Files.Count == 0;
            }
        }

        /// <summary>
        /// All strings start empty, so ToString never prints a null field for a default instance.
        /// </summary>
        public DownloadSet()
        {
            FileType = FileTypes.NOT_SET;
            Files = new List<DownloadFile>();
            Folder = string.Empty;
            Version = string.Empty;
            ReleasedWith = string.Empty;
            Generation = string.Empty;
        }

        public DownloadSet(FileTypes fileType, string generation, string version) : this()
        {
            FileType = fileType;
            Generation = generation;
            Version = version;
        }

        public DownloadSet(FileTypes fileType, string generation, string version, string folder, string releaseWith) : this(fileType, generation, version)
        {
            // A null folder becomes an empty string, but a null releaseWith is stored as null.
            Folder = folder ?? "";
            ReleasedWith = releaseWith;
        }

        public override string ToString()
        {
            return $"FileType: {FileType}, Generation: {Generation}, Version: {Version}, Folder: {Folder}, ReleasedWith: {ReleasedWith}";
        }
    }
}
