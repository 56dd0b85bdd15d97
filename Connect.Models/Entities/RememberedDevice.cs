/*
 * Holds a saved copy of a device's identity, address and credential details. Each setter adds the
 * property name and its new value to InfoItems when the value changes, so InfoItems lists what
 * differs from the defaults or earlier values. Most string setters ignore null or empty input and
 * keep the old value. The constructor that takes a Device copies every field through these setters
 * and stamps the discovery time.
 */
namespace Connect.Models.Entities;

public sealed class RememberedDevice
{
	#region Public Properties

	public bool Authorized
	{
		get => _authorized;
		set
		{
			// This is recorded only on a change. Since the default is true, copying an authorized
			// device records nothing for this property.
			if (_authorized != value)
			{
				_authorized = value;
				InfoItems.Add(nameof(Authorized), _authorized);
			}
		}
	}

	public string FirmwareVersion
	{
		get => _firmwareVersion;
		set
		{
			// Empty input is ignored, so this property can't be cleared through its setter.
			if (string.IsNullOrEmpty(value) || _firmwareVersion == value) return;
			_firmwareVersion = value ?? "0.0.0";
			InfoItems.Add(nameof(FirmwareVersion), _firmwareVersion);
		}
	}

	public string HostName
	{
		get => _hostname;
		set
		{
			// Unlike the other strings, this accepts empty or null. A change only in letter case
			// is stored but not recorded.
			if (!string.Equals(_hostname, value, StringComparison.OrdinalIgnoreCase)) InfoItems.Add(nameof(HostName), value);
			_hostname = value;
		}
	}

	public string Id
	{
		get => _id;
		set
		{
			if (string.IsNullOrEmpty(value) || _id == value) return;
			_id = value ?? string.Empty;
			InfoItems.Add(nameof(Id), _id);
		}
	}

	public string IPAddress
	{
		get => _ipAddress;
		set
		{
			if (string.IsNullOrEmpty(value) || _ipAddress == value) return;
			_ipAddress = value ?? string.Empty;
			InfoItems.Add(nameof(IPAddress), _ipAddress);
		}
	}

	public bool IsManaged
	{
		get => _isManaged;
		set
		{
			if (_isManaged != value)
			{
				_isManaged = value;
				InfoItems.Add(nameof(IsManaged), _isManaged);
			}
		}
	}

	public bool IsPlus
	{
		get => _isPlus;
		set
		{
			if (_isPlus != value)
			{
				_isPlus = value;
				InfoItems.Add(nameof(IsPlus), _isPlus);
			}
		}
	}

	public bool IsSerialNumberPassword
	{
		get => _isSerialNumberPassword;
		set
		{
			if (_isSerialNumberPassword != value)
			{
				_isSerialNumberPassword = value;
				// This value is recorded as a string, while the other booleans are recorded as
				// bool values.
				InfoItems.Add(nameof(IsSerialNumberPassword), _isSerialNumberPassword.ToString());
			}
		}
	}

	public string LastDiscoveredDate
	{
		get => _lastDiscoveredDate;
		set
		{
			if (string.IsNullOrEmpty(value) || _lastDiscoveredDate == value) return;
			_lastDiscoveredDate = value ?? string.Empty;
			// The text is stored whether or not it parses, but it is recorded only when
			// DateTime.TryParse accepts it under the current culture.
			if (DateTime.TryParse(_lastDiscoveredDate, out _))
				InfoItems.Add(nameof(LastDiscoveredDate), _lastDiscoveredDate);
		}
	}

	public string MACAddress
	{
		get => _macAddress;
		set
		{
			if (string.IsNullOrEmpty(value) || _macAddress == value) return;
			_macAddress = value ?? string.Empty;
			InfoItems.Add(nameof(MACAddress), _macAddress);
		}
	}

	public string NetworkId
	{
		get => _networkId;
		set
		{
			if (string.IsNullOrEmpty(value) || _networkId == value) return;
			_networkId = value ?? string.Empty;
			InfoItems.Add(nameof(NetworkId), _networkId);
		}
	}

	public string Password
	{
		get => _password;
		set
		{
			if (string.IsNullOrEmpty(value) || _password == value) return;
			_password = value ?? string.Empty;
			InfoItems.Add(nameof(Password), _password);
		}
	}

	public bool QueriedARPTable
	{
		get => _queriedARPTable;
		set
		{
			// The change is recorded before the field is updated, comparing against the old value.
			if (value != _queriedARPTable) InfoItems.Add(nameof(QueriedARPTable), value);
			_queriedARPTable = value;
		}
	}

	public string SerialNumber
	{
		get => _serialNumber;
		set
		{
			if (string.IsNullOrEmpty(value) || _serialNumber == value) return;
			_serialNumber = value ?? string.Empty;
			InfoItems.Add(nameof(SerialNumber), _serialNumber);
		}
	}

    #endregion Public Properties

    #region Properties

    /// <summary>
    /// This is left out of JSON, so a stored device carries only its values and not its change
    /// list.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public ListClasses.DataList InfoItems { get; set; }

    #endregion Properties

	#region Private Fields

	public bool _authorized;
	private string _firmwareVersion;
	private string _hostname;
	private string _id;
	public string _ipAddress;
	private bool _isManaged;
	private bool _isPlus;
	public bool _isSerialNumberPassword;
	public string _lastDiscoveredDate;
	private string _macAddress;
	private string _networkId;
	public string _password;
	private bool _queriedARPTable;
	private string _serialNumber;

	#endregion Private Fields

	#region Constructors

	/// <summary>
	/// The setters compare against these defaults, so copying a device records only the values that
	/// differ from them.
	/// </summary>
	public RememberedDevice()
	{
		_authorized = true;
		_firmwareVersion = "0.0.0";
		_hostname = string.Empty;
		_id = string.Empty;
		_ipAddress = string.Empty;
		_isManaged = false;
		_isPlus = true;
		_isSerialNumberPassword = false;
		_lastDiscoveredDate = string.Empty;
		_macAddress = string.Empty;
		_networkId = string.Empty;
		_password = string.Empty;
		_queriedARPTable = false;
		_serialNumber = string.Empty;

		// Every setter adds to InfoItems, so this must exist before any property is assigned; the
		// Device constructor gets it through this().
		InfoItems = new();
	}

	public RememberedDevice(Device device)
		: this()
	{
		// An empty device leaves every default in place, with nothing recorded.
		if (device.IsEmpty) return;

		Authorized = device.Authorized;
		FirmwareVersion = device.FirmwareVersion;
		HostName = device.HostName;
		Id = device.Id;
		IPAddress = device.IPAddress;
		IsManaged = device.IsManaged;
		IsPlus = device.IsPlus;
		IsSerialNumberPassword = device.SerialNumberPassword;
		// The "s" format gives a sortable local time, yyyy-MM-ddTHH:mm:ss, which DateTime.TryParse
		// accepts, so it is recorded.
		LastDiscoveredDate = DateTime.Now.ToString("s");
		MACAddress = device.MACAddress;
		NetworkId = device.NetworkId;
		Password = device.Password;
		QueriedARPTable = device.QueriedARPTable;
		SerialNumber = device.SerialNumber;
	}

	#endregion Constructors
}
