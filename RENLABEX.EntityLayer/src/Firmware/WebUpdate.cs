namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// ReadXml fills ReleasedWith and UpdateFolder from attributes of the same names, leaving them
    /// empty when those attributes are absent.
    /// </summary>
    public class WebUpdate : UpdateRecord
    {
        /// <summary>
        /// The minimum version with which this update was released.
        /// </summary>
        public string ReleasedWith { get => _releasedWith; set => _releasedWith = value; }
        /// <summary>
        /// The folder portion of the archive
        /// </summary>
        public string UpdateFolder { get => _updateFolder; set => _updateFolder = value; }

        #region members
        // properties specific to update types
        private string _releasedWith = string.Empty;
        private string _updateFolder = string.Empty;
        #endregion
    }
}
