using Connect.Library;
using Connect.Models.Firmware;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

/// <summary>
/// All the information to show a certificate in the resources collection
/// </summary>
public sealed class CertificateFile : CommonBase
{
	/// <summary>
	/// Starts as an empty array so IsValid reports false, rather than throwing, until file content
	/// is assigned.
	/// </summary>
	private byte[] _data;
	private string _filename;
	private string _friendlyName;
	private bool _isPlus;
	private string _ordering;
	private string _issuedTo;
	private string _validFrom;
	private string _validTo;
	private string _serialNumber;
	private string _thumbprint;
	private bool _isLocal;
	private string _hash;

	/// <summary>
	/// Name shown in list
	/// </summary>
	public string FriendlyName
	{
		get
		{
			return _friendlyName;
		}

		set
		{
			// The change notification is raised on every set, even when the value is unchanged;
			// the other setters behave the same way.
			_friendlyName = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// File name - Eg: fusion.pfx
	/// </summary>
	public string Filename
	{
		get
		{
			return _filename;
		}

		set
		{
			_filename = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Whether the cert comes from a local folder or is embedded in Connect firmware
	/// </summary>
	[JsonIgnore]
	public bool IsLocal
	{
		get
		{
			return _isLocal;
		}

		set
		{
			_isLocal = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	///  is his certificate for a n GO Plus device
	/// </summary>
	public bool IsPlus
	{
		get
		{
			return _isPlus;
		}

		set
		{
			_isPlus = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Owner of the certificate
	/// </summary>
	public string IssuedTo
	{
		get
		{
			return _issuedTo;
		}

		set
		{
			_issuedTo = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Start time from Unix epoch
	/// </summary>
	public string ValidFrom
	{
		get
		{
			return _validFrom;
		}

		set
		{
			_validFrom = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// End time from Unix epoch
	/// </summary>
	public string ValidTo
	{
		get
		{
			return _validTo;
		}

		set
		{
			_validTo = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Test whether certificate was read properly for display in UI list
	/// </summary>
	[JsonIgnore]
	public bool IsValid => _data.Length != 0;

	/// <summary>
	/// SHA-256 thumbprint extracted from the certificate
	/// </summary>
	public string Thumbprint
	{
		get
		{
			return _thumbprint;
		}

		set
		{
			_thumbprint = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Serial number
	/// </summary>
	public string SerialNumber
	{
		get
		{
			return _serialNumber;
		}

		set
		{
			_serialNumber = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Hash calculated from actual file
	/// </summary>
	public string Hash
	{
		get
		{
			return _hash;
		}

		set
		{
			_hash = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Certificate file content
	/// </summary>
	[JsonIgnore]
	public byte[] Data
	{
		get
		{
			return _data;
		}

		set
		{
			_data = value;
			RaisePropertyChanged();
		}
	}

	/// <summary>
	/// Order to send the cert
	/// </summary>
	[JsonIgnore]
	public string Ordering
	{
		get
		{
			return _ordering;
		}

		set
		{
			_ordering = value;
			RaisePropertyChanged();
		}
	}
	
	/// <summary>
	/// Default constructor
	/// </summary>
	public CertificateFile()
	{
		// Every field is non-null after construction, so the display code and IsValid can run on a
		// fresh instance.
		_data = [];
		_filename = string.Empty;
		_friendlyName = string.Empty;
		// A certificate counts as a Plus certificate unless told otherwise, matching the
		// ParsedFirmware default.
		_isPlus = true;
		_ordering = string.Empty;
		_issuedTo = string.Empty;
		_validFrom = string.Empty;
		_validTo = string.Empty;
		_serialNumber = string.Empty;
		_thumbprint = string.Empty;
		_isLocal = false;
		_hash = string.Empty;
	}

	/// <summary>
	/// Constructor for an empty certificate
	/// </summary>
	public CertificateFile(bool isEmpty)
		: this()
	{
		// Chains to the default constructor so all fields are initialised before the flag is set.
		IsEmpty = isEmpty;
	}

	/// <summary>
	/// What to show in resource collection
	/// </summary>
	/// <returns>File name if friendlyName is not set, otherwise friendlyname</returns>
	public override string ToString()
	{
		// A null or empty friendly name falls back to the file name, which may itself be empty.
		if (string.IsNullOrEmpty(FriendlyName))
		{
			return Filename;
		}
		else
		{
			return FriendlyName;
		}
	}

	/// <summary>
	/// Convert LocalCertificateFile to a DownloadFiles and flag as being a certificate type
	/// </summary>
	/// <returns>Updated FirmwareFile structure with certificate flag switched</returns>
	public FirmwareFile ConvertToFirmwareFile()
	{
		// Only the fields a transfer needs are carried over; IssuedTo, the validity dates,
		// SerialNumber and Thumbprint are dropped. IsCertificate is always true here.
		FirmwareFile result = new()
		{
			Filename = Filename,
			FriendlyName = FriendlyName,
			IsPlus = IsPlus,
			IsLocal = IsLocal,
			Hash = Hash,
			Ordering = Ordering,
			Data = Data,
			IsCertificate = true
		};

		return result;
	}
}
