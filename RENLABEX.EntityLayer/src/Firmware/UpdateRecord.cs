using System;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// Abstract base class for update records. These are the common properties of the individual 
    /// update types that are stored in an XML file that defines the update process.
    /// </summary>
    public abstract class UpdateRecord
    {
        /// <summary>
        /// Device NS or ION generation
        /// </summary>
        public string Generation { get => _generation; set => _generation = value; }
        /// <summary>
        /// File name part
        /// </summary>
        public string UpdateFile { get => _updateFile; set => _updateFile = value; }
        /// <summary>
        /// The version of this update. Uses semantic versioning format.
        /// </summary>
        public string Version { get => _version; set => _version = value; }
        /// <summary>
        /// The MD5 hash of the file(s).
        /// </summary>
        public string MD5 { get => _md5; set => _md5 = value; }
        /// <summary>
        /// Indicates if this update is for a Plus device. If not, it is for a standard (NS) device.
        /// </summary>
        public bool IsPlus => _generation.Contains('+') || _generation.Contains("plus", StringComparison.CurrentCultureIgnoreCase);

        #region members
        // common properties
        private string _updateFile = string.Empty;
        /// <summary>
        /// This must stay non-null, because IsPlus calls Contains on it. For example, "NS+" and
        /// "ION Plus" give IsPlus true and "NS" gives false. The "plus" match ignores case using
        /// the current culture.
        /// </summary>
        private string _generation = string.Empty;
        private string _version = string.Empty;
        private string _md5 = string.Empty;
        #endregion
    }
}
