using RENLABEX.EntityLayer.Enums;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// Represents a database update containing database metadata and update information
    /// </summary>
    public class DatabaseUpdate : UpdateRecord
    {

        /// <summary>
        /// Represents the release the database update was released with.
        /// </summary>
        private string _releasedWith = string.Empty;

        /// <summary>
        /// Initializes a new instance of the DatabaseUpdate class
        /// </summary>
        public DatabaseUpdate()
        {
        }

        /// <summary>
        /// Represents the release the database update was released with.
        /// </summary>
        public string ReleasedWith
        {
            // Starts as an empty string, not null. The setter stores any value as given, including
            // null, so readers cannot assume non-null once it has been assigned.
            get { return _releasedWith; }
            set { _releasedWith = value; }
        }
        /// <summary>
        /// Represents the folder path where updates are stored.
        /// </summary>
        private string _updateFolder = string.Empty;

        /// <summary>
        /// Gets or sets the folder path where updates are stored.
        /// </summary>
        public string UpdateFolder
        {
            // Also starts empty. Nothing here checks that the path exists or has a particular
            // form.
            get { return _updateFolder; }
            set { _updateFolder = value; }
        }
    }
}
