using System.Text;
using System.Text.Json.Serialization;
using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.Firmware;

/// <summary>
/// All information about a downloadable file for sending a DNX device
/// </summary>
public sealed class DownloadFile
{
	/// <summary>
	/// What generic file type the file is
	/// </summary>
	public FileTypes FileType { get; set; }

	/// <summary>
	/// what type of database file it is
	/// </summary>
	public DatabaseTypes DatabaseType { get; set; }

	/// <summary>
	/// What type of certificate it is
	/// </summary>
	public CertificateDownloadTypes CertificateType { get; set; }

	/// <summary>
	/// Name of the file
	/// </summary>
	public string FileName { get; set; }

	/// <summary>
	/// Sub-folder hierarchy of the file (only used for download files)
	/// </summary>
	public string Folder { get; set; }

	/// <summary>
	/// Database intended file size
	/// </summary>
	public DatabaseSubType SubType { get; set; }

	/// <summary>
	/// Data for the whole file
	/// </summary>
	public byte[] FileData { get; set; }

	/// <summary>
	/// A count of how many attempts to send this file (used when iterating list) has been made
	/// </summary>
	public int RetryCount { get; set; }

	/// <summary>
	/// A flag to say this file has been processed (used for unsuccessful and successful results)
	/// </summary>
	public bool Done { get; set; }

	/// <summary>
	/// A flag to denote that the operation on a file was successful 
	/// </summary>
	public bool Success { get; set; }

	/// <summary>
	/// Default constructor
	/// </summary>
	public DownloadFile()
	{
		// Empty data makes IsEmpty true. CertificateType is not set here and stays at 0 (Server).
		FileData = [];
		FileName = string.Empty;
		Folder = string.Empty;

		FileType = FileTypes.NOT_SET;
		DatabaseType = DatabaseTypes.NOT_SET;
		SubType = DatabaseSubType.NOT_SET;

		RetryCount = 0;
		Done = false;
		Success = false;
	}

	/// <summary>
	/// Constructor for firmware OR WebPage file types
	/// </summary>
	/// <param name="fileType">Type of file</param>
	/// <param name="filename">filename of file to send</param>
	/// <param name="fileData">File content</param>
	public DownloadFile(FileTypes fileType, string filename, byte[] fileData)
		: this()
	{
		FileType = fileType;

		// FileName keeps only the last path segment.
		FileName = Path.GetFileName(filename);

		// Folder keeps only the immediate parent's name. For example, "web/css/site.css" gives
		// Folder "css" and FileName "site.css". A bare name leaves Folder empty.
		if (filename.Contains('\\') || filename.Contains('/'))
		{
			DirectoryInfo? directory = Directory.GetParent(filename);
			if (directory != null)
			{
				Folder = directory.Name;
			}
		}

		FileData = fileData;
	}

	/// <summary>
	/// Constructor for database specific sending
	/// </summary>
	/// <param name="fileType">General file type</param>
	/// <param name="dbType">type of database</param>
	/// <param name="subType">database intended size</param>
	/// <param name="filename">file name</param>
	/// <param name="fileData">file content</param>
	public DownloadFile(FileTypes fileType, DatabaseTypes dbType, DatabaseSubType subType, string filename, byte[] fileData)
		: this(fileType, filename, fileData)
	{
		DatabaseType = dbType;
		SubType = subType;
	}

	/// <summary>
	/// Constructor for certificates
	/// </summary>
	/// <param name="fileType">Type of file</param>
	/// <param name="certType">what type of certificate</param>
	/// <param name="filename">filename of file to send</param>
	/// <param name="fileData">File content</param>
	public DownloadFile(FileTypes fileType, CertificateDownloadTypes certType, string filename, byte[] fileData)
		: this(fileType, filename, fileData)
	{
		CertificateType = certType;
	}

	/// <summary>
	/// Prepare the array of bytes to send through the serial port
	/// </summary>
	/// <param name="isPlus">Network DNX flag</param>
	/// <returns>Array for the file details plus the actual content for sending</returns>
	public byte[] PrepareByteArray(bool isPlus)
	{
		// EIDC32 receives the raw data with no header.
		if (!isPlus)
		{
			return FileData;
		}

		// The CRC covers the file data only, not the header.
		ushort crc = StandardCrc16Impl.ModBus(FileData);

		// 24-byte header: [0] file type, [1] database type, [2..3] CRC low byte first, [4] subtype
		// or certificate type, or the web file name from byte 4 on. For example, CRC 0x1234 gives
		// [2]=0x34 and [3]=0x12.
		byte[] header = [.. Enumerable.Repeat<byte>(0, 24)];
		header[0] = (byte)FileType;
		header[1] = (byte)DatabaseType;
		header[2] = (byte)(crc & 0xFF);
		header[3] = (byte)((crc >> 8) & 0xFF);

		if (FileType == FileTypes.DatabaseFile)
		{
			header[4] = (byte)SubType;
		}

		if (FileType == FileTypes.Certificate)
		{
			header[4] = (byte)CertificateType;
		}
		else if (FileType == FileTypes.WebPage)
		{
			// ASCII encoding turns non-ASCII characters into '?'. Only 20 bytes fit after offset
			// 4, so a longer name throws IndexOutOfRangeException.
			byte[] bytes = Encoding.ASCII.GetBytes(FileName);
			header = InsertByteArray(header, bytes, 4);
		}

		return header.ConcatenateByteArrays(FileData);
	}

	/// <summary>
	/// Insert a source array into a target array
	/// </summary>
	/// <param name="target">Original large array</param>
	/// <param name="source">Original small array</param>
	/// <param name="offset">position in large array to put small array</param>
	/// <returns>Copied array with the small array information</returns>
	/// <exception cref="IndexOutOfRangeException">if offset is less than zero</exception>
	/// <exception cref="IndexOutOfRangeException">if offset and source array is too large compared with target to create an overflow</exception>
	private static byte[] InsertByteArray(byte[] target, byte[] source, int offset)
	{
		// An empty source returns the target unchanged without checking the offset.
		if (source.Length == 0)
		{
			return target;
		}

		if (offset < 0)
		{
			throw new IndexOutOfRangeException("offset cannot be less than 0");
		}

		if ((source.Length + offset) > target.Length)
		{
			throw new IndexOutOfRangeException("Unable to insert the source array into the target, will cause a memory overflow");
		}

		// Writes into the target in place, so the caller's array is changed as well as returned.
		source.CopyTo(target, offset);

		return target;
	}

	/// <summary>
	/// Display filename with extra information for logging / output window
	/// </summary>
	public string ToString(bool advanced)
	{
		if (advanced)
		{
			// NOT_SET lists every field, since the kind of file is unknown.
			string output = FileType switch
			{
				FileTypes.NOT_SET => $"FileName: {FileName}, Folder: {Folder}, FileType: {FileType}, DatabaseType: {DatabaseType}, SubType: {SubType}",
				FileTypes.Certificate => $"FileName: {FileName}, FileType: {FileType}, CertificateType: {CertificateType}",
				FileTypes.WebPage => $"FileName: {FileName}, Folder: {Folder}, FileType: {FileType}",
				_ => $"FileName: {FileName}, FileType: {FileType}",
			};

			return output;
		}

		return ToString();
	}

	/// <summary>
	/// Override default to string
	/// </summary>
	/// <returns>With or without folder information</returns>
	public override string ToString()
	{
		// Joined with a backslash on every platform.
		if (!string.IsNullOrEmpty(Folder))
		{
			return Folder + "\\" + FileName;
		}

		return FileName;
	}

	/// <summary>
	/// Is the file data empty
	/// </summary>
	public bool IsEmpty => FileData.Length == 0;
}
