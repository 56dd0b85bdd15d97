using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Common.Library;
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// One file to send to or receive from a supervisor unit. It carries enough type data to build
    /// the plus-mode header and counters to track transfer progress.
    /// </summary>
    public class DownloadFile
    {
        /// <summary>
        /// Represents the DatabaseType for the DownloadFile class.
        /// </summary>
        public DatabaseTypes DatabaseType { get; set; } = DatabaseTypes.NOT_SET;
        /// <summary>
        /// Represents the CertificateType for the DownloadFile class.
        /// </summary>
        public CertificateDownloadTypes CertificateType { get; set; }

        /// <summary>
        /// Represents the file name for the DownloadFile class.
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Represents the folder path for the DownloadFile class.
        /// </summary>  
        public string Folder { get; set; } = string.Empty;

        /// <summary>
        /// Represents the file type to be downloaded.
        /// </summary>
        public FileTypes FileType { get; set; } = FileTypes.NOT_SET;

        /// <summary>
        /// Represents the sub-type (Table type) for the database files to be downloaded.
        /// </summary>
        public DatabaseSubType SubType { get; set; } = DatabaseSubType.NOT_SET;

        /// <summary>
        /// Represents the file data (as byte array) for the DownloadFile class.
        /// </summary>
        public byte[] FileData { get; set; } = Array.Empty<byte>();

        /// <summary>
        /// Gets or sets the RetryCount for the DownloadFile class.
        /// </summary>
        public int RetryCount { get; set; } = 0;

        /// <summary>
        /// Determines if the file download/upload has finished successfully.
        /// </summary>
        public bool Done { get; set; } = false;

        /// <summary>
        /// Determines if the file has been uploaded to or downloaded from the target controller.
        /// </summary>
        public bool Success { get; set; } = false;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DownloadFile() {}

        /// <summary>
        /// Partial constructor including only the file type, filename, and file data.
        /// </summary>
        /// <param name="fileType">The file type for the download file (Database, Certificate, etc)</param>
        /// <param name="filename">The name of the file</param>
        /// <param name="fileData">The file data as a byte array</param>
        public DownloadFile(FileTypes fileType, string filename, byte[] fileData) : this()
        {
            FileType = fileType;
            // Only the last path segment is kept as FileName. filename must not be null, because
            // the Contains checks below would throw.
            FileName = Path.GetFileName(filename);
            // Either separator triggers the folder lookup. For example, "db/v2/table.bin" gives
            // FileName "table.bin" and Folder "v2". Only the immediate parent name is kept, never
            // the full path.
            if (filename.Contains('\\') || filename.Contains('/'))
            {
                // Directory.GetParent returns null for a root path, so Folder then stays empty.
                var folder = Directory.GetParent(filename);
                if (folder != null)
                    Folder = folder.Name;
            }
            // The array is stored as passed, not copied.
            FileData = fileData;
        }

        /// <summary>
        /// Constructor including the file type, database type, subtype, filename, and file data.
        /// </summary>
        /// <param name="fileType">The file type for the download file (type of file, Database, Certificate, etc.)</param>
        /// <param name="dbType">The DatabaseType of the download file (Database, Extended)</param>
        /// <param name="subType">The DatabaseSubType of the download file (table name)</param>
        /// <param name="filename">The name of the file</param>
        /// <param name="fileData">The file data as a byte array</param>
        public DownloadFile(FileTypes fileType, DatabaseTypes dbType, DatabaseSubType subType, string filename, byte[] fileData) : this(fileType, filename, fileData)
        {
            // The base constructor has already set FileType, FileName, Folder and FileData. Only
            // the database fields are added here.
            DatabaseType=dbType;
            SubType = subType;
        }

        /// <summary>
        /// Constructor including the file type, certificate type, filename, and file data.
        /// </summary>
        /// <param name="fileType">The file type for the download file (type of file, Database, Certificate, etc.)</param>
        /// <param name="certType">The CertificateDownloadType of the download file (Intermediate, AuthServer, etc.)</param>
        /// <param name="filename">The name of the file</param>
        /// <param name="fileData">The file data as a byte array</param>
        public DownloadFile(FileTypes fileType, CertificateDownloadTypes certType, string filename, byte[] fileData) : this(fileType, filename, fileData)
        {
            // DatabaseType and SubType keep their NOT_SET defaults for certificates.
            CertificateType = certType;
        }

        // Plus mode header (24 bytes)
        // 1 byte FileType
        // 1 byte DatabaseType
        // 2 bytes CRC (16-bit CRC for the data)
        // if db, 1 byte for table
        // if cert, 1 byte for certificate type
        // if webpage, the file name
        // remainder is file data

        /// <summary>
        /// Prepares the byte array to send to the supervisor unit for uploading a file from the server.
        /// </summary>
        /// <param name="isPlus">Determines if the supervisor unit is a plus supervisor</param>
        /// <returns><b>Byte[]</b>
        /// <br>An array of bytes for the file header and data</br>
        /// </returns>
        public byte[] PrepareByteArray(bool isPlus)
        {
            // Check if the supervisor is plus or non plus
            if (!isPlus) return FileData;
            #region Plus Mode Database / Certificate Header
            // Generate the required checksum for the file
            ushort crc = StandardCrc16Impl.ModBus(FileData);

            // Create byte array for database or cert header information
            var dbHeader = Enumerable.Repeat((byte)0, 24).ToArray();

            // Byte 0 is the file type, database/cert/etc
            dbHeader[0] = (byte)FileType;

            // Byte 1 specifies the database type
            dbHeader[1] = (byte)DatabaseType;

            // Bytes 2-3 is the CRC for the decrypted file
            dbHeader[2] = (byte)(crc & 0xFF);
            // The CRC is written low byte first. For example, crc 0x1234 gives byte 2 = 0x34 and
            // byte 3 = 0x12.
            dbHeader[3] = (byte)((crc >> 8) & 0xFF);

            // Byte 4 is different depending on the file type
            if ((byte)FileType == 0)
                dbHeader[4] = (byte)SubType;

            // If type is Certificated
            if (FileType == FileTypes.Certificate)
                dbHeader[4] = (byte)CertificateType;
            else if (FileType == FileTypes.WebPage)
            { // If type is WebPage
                // ASCII encoding turns any non-ASCII character into '?', so the name in the header
                // can differ from FileName.
                var arr = Encoding.ASCII.GetBytes(FileName);
                // The name starts at byte 4 and may use bytes 4 to 23, so at most 20 bytes. A
                // longer name throws IndexOutOfRangeException. The header array is changed in
                // place and stays 24 bytes; there is no terminator beyond the zero fill.
                dbHeader = InsertByteArray(dbHeader, arr, 4);
            }
            #endregion

            // Concate the two byte arrays into right order
            return Global.ConcatenateByteArrays(dbHeader, FileData);
        }

        /// <summary>
        /// Inserts a byte array (source) at a specific point in another byte array (target),
        /// Used to include the filename to send to the supervisor unit for webpages.
        /// </summary>
        /// <param name="target">
        /// The target array that the source will be inserted into
        /// </param>
        /// <param name="source">
        /// The array to insert into the target array
        /// </param>
        /// <param name="offset">
        /// The index point in the target array to start inserting the source array
        /// </param>
        /// <returns>
        /// The target array with the source array inserted at offset
        /// </returns>
        private static byte[] InsertByteArray(byte[] target, byte[] source, int offset)
        {
            // An empty source returns the target unchanged, even when the offset is out of range.
            if (source.Length == 0) return target;

            if (offset < 0)
                throw new IndexOutOfRangeException("offset cannot be less than 0");

            // The bounds check runs before the copy, so a failed insert leaves the target
            // untouched. For example, with a 24-byte target and offset 4, a 21-byte source throws.
            if (source.Length + offset > target.Length)
                throw new IndexOutOfRangeException("Unable to insert the source array "+
                    "into the target, will cause a memory overflow");

            // Copies into the caller's array rather than a new one, so the returned reference is
            // the same as target.
            source.CopyTo(target, offset);

            return target;
        }

        /// <summary>
        /// Returns a string representation of the current DownloadFile object.
        /// If advanced is true, returns a detailed string whose fields depend on the FileType.
        /// If advanced is false, returns a simple string combining
        /// the Folder value with the FileName.
        /// </summary>
        /// <param name="advanced">
        /// A boolean value indicating whether to return an advanced detailed string or a simple string.
        /// When true, the method returns a formatted string containing detailed information.
        /// When false, the method returns the standard ToString() representation.
        /// </param>
        /// <returns>
        /// A string containing either the advanced details or the basic string representation.
        /// </returns>
        public string ToString(bool advanced)
        {
            string outputString;

            if (advanced)
            {
                // Only NOT_SET shows the database fields and only NOT_SET and WebPage show Folder.
                // Every other type falls to the short form.
                switch (FileType)
                {
                    case FileTypes.NOT_SET:
                        outputString =
                            $"FileName: {FileName}, Folder: {Folder}, FileType: {FileType}, DatabaseType: {DatabaseType}, SubType: {SubType}";
                        break;
                    case FileTypes.Certificate:
                        outputString = $"FileName: {FileName}, FileType: {FileType}, CertificateType: {CertificateType}";
                        
                        break;
                    case FileTypes.WebPage:
                        outputString = $"FileName: {FileName}, Folder: {Folder}, FileType: {FileType}";
                        break;
                    default:
                        outputString = $"FileName: {FileName}, FileType: {FileType}";
                        break;
                }
            }
            else
            {
                // Delegates to the override below, so the plain form always uses a backslash
                // separator.
                outputString = ToString();
            }
            return outputString;
        }

        /// <summary>
        /// Returns a string representation of the current DownloadFile object.
        /// If the Folder property has a value, returns the Folder value concatenated
        /// with a backslash and the FileName; otherwise, returns just the FileName.
        /// </summary>
        /// <returns>A string that represents the current downloadable file.</returns>
        public override string ToString()
        {
            // The backslash is fixed and does not depend on the platform separator.
            if (!string.IsNullOrEmpty(Folder))
                return Folder + "\\" + FileName;

            return FileName;
        }

        /// <summary>
        /// Determines whether the byte array is empty.
        /// </summary>
        /// <value>True if the length file's array is 0</value>
        public bool IsEmpty
        {
            // Throws if FileData has been set to null. Every constructor assigns a non-null array
            // unless null is passed in.
            get { return FileData.Length == 0;}
        }
    }
}
