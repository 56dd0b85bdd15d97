/*
 * Holds the application settings, with a change notification on each assignment. JSON conversion
 * uses the source-generated SettingsJsonContext. DevMode and UpdateInProgress are left out of the
 * JSON, so they last only for the session. LoadSiteInformation copies a site-specific subset from
 * Settings_Site over the current values. Deserialize returns a default instance marked empty
 * instead of null or an exception, so callers check IsEmpty.
 */
using Connect.Library;

namespace Connect.Models.Entities;

public sealed class Settings : CommonBase
{
	#region Public Properties

	public string FirmwareFolder
	{
		get => _firmwareFolder;
		set
		{
			// Empty input is ignored, so folder, file, registration and credential values can
			// never be blanked through their setters.
			if (string.IsNullOrEmpty(value)) return;
			_firmwareFolder = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationFirmwareFolder
	{
		get => _registrationFirmwareFolder;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationFirmwareFolder = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationFirmwareFolderHttps
	{
		get => _registrationFirmwareFolderHttps;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationFirmwareFolderHttps = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationFirmwareFile
	{
		get => _registrationFirmwareFile;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationFirmwareFile = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationCertificateFile
	{
		get => _registrationCertificateFile;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationCertificateFile = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationPrimary
	{
		get => _registrationPrimary;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationPrimary = value;
			RaisePropertyChanged();
		}
	}

	public string RegistrationSecondary
	{
		get => _registrationSecondary;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_registrationSecondary = value;
			RaisePropertyChanged();
		}
	}

	public bool SaveDownloadFiles
	{
		get => _saveDownloadFiles;
		set
		{
			// Plain boolean and integer settings accept any value without range checks.
			_saveDownloadFiles = value;
			RaisePropertyChanged();
		}
	}

	public bool DetailedExceptionLogging
	{
		get => _detailedExceptionLogging;
		set
		{
			_detailedExceptionLogging = value;
			RaisePropertyChanged();
		}
	}

	public int DeviceStatusRefreshRate
	{
		get => _deviceStatusRefreshRate;
		set
		{
			_deviceStatusRefreshRate = value;
			RaisePropertyChanged();
		}
	}

	public bool DisplayRESTMessages
	{
		get => _displayRESTMessages;
		set
		{
			_displayRESTMessages = value;
			RaisePropertyChanged();
		}
	}

	public int EventRefreshRate
	{
		get => _eventRefreshRate;
		set
		{
			_eventRefreshRate = value;
			RaisePropertyChanged();
		}
	}

	public bool FullLogging
	{
		get => _fullLogging;
		set
		{
			_fullLogging = value;
			RaisePropertyChanged();
		}
	}

	public int InputRefreshRate
	{
		get => _inputRefreshRate;
		set
		{
			_inputRefreshRate = value;
			RaisePropertyChanged();
		}
	}

	public int MaxBufferedEvents
	{
		get => _maxBufferedEvents;
		set
		{
			_maxBufferedEvents = value;
			RaisePropertyChanged();
		}
	}

	public int StatusTextTimeoutMilliseconds
	{
		get => _statusTextTimeoutMilliseconds;
		set
		{
			_statusTextTimeoutMilliseconds = value;
			RaisePropertyChanged();
		}
	}

	public int TCPRetries
	{
		get => _tcpRetries;
		set
		{
			_tcpRetries = value;
			RaisePropertyChanged();
		}
	}

	public bool BypassARPTable
	{
		get => _bypassARPTable;
		set
		{
			_bypassARPTable = value;
			RaisePropertyChanged();
		}
	}

	public string CustomerId
	{
		get => _customerId;
		set
		{
			// Unlike DeviceUserName and the passwords, this accepts empty values, so a site can
			// clear it.
			_customerId = value;
			RaisePropertyChanged();
		}
	}

	public string DeviceUserName
	{
		get => _deviceUsername;
		set
		{
			// Empty input keeps the current user name.
			if (string.IsNullOrEmpty(value)) return;
			_deviceUsername = value;
			RaisePropertyChanged();
		}
	}

	public string EIDC32Password
	{
		get => _eIDC32Password;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_eIDC32Password = value;
			RaisePropertyChanged();
		}
	}

	public string EIDCPlusPassword
	{
		get => _eIDCPlusPassword;
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			_eIDCPlusPassword = value;
			RaisePropertyChanged();
		}
	}

	public string LocalPrimary
	{
		get => _localPrimary;
		set
		{
			_localPrimary = value;
			RaisePropertyChanged();
		}
	}

	public string LocalSecondary
	{
		get => _localSecondary;
		set
		{
			_localSecondary = value;
			RaisePropertyChanged();
		}
	}

	public bool RememberDevices
	{
		get => _rememberDevices;
		set
		{
			_rememberDevices = value;
			RaisePropertyChanged();
		}
	}

    #endregion Public Properties

    #region Properties

    /// <summary>
    /// This is left out of JSON, so it always starts false from the constructor after loading.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public bool DevMode
    {
        get => _devMode;
        set
        {
            _devMode = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// This is left out of JSON as a runtime flag, so an update in progress is never stored.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public bool UpdateInProgress
	{
		get => _inProgress;
		set
		{
			_inProgress = value;
			RaisePropertyChanged();
		}
	}

    #endregion Properties

	#region Private Fields

	private bool _bypassARPTable;
	private string _customerId;
	private bool _detailedExceptionLogging;
	private int _deviceStatusRefreshRate;
	private string _deviceUsername;
	private bool _devMode;
	private bool _displayRESTMessages;
	private string _eIDC32Password;
	private string _eIDCPlusPassword;
	private int _eventRefreshRate;
	private string _firmwareFolder;
	private bool _fullLogging;
	private bool _inProgress;
	private int _inputRefreshRate;
	private string _localPrimary;
	private string _localSecondary;
	private int _maxBufferedEvents;
	private string _registrationFirmwareFile;
	private string _registrationFirmwareFolder;
	private string _registrationFirmwareFolderHttps;
	private string _registrationCertificateFile;
	private string _registrationPrimary;
	private string _registrationSecondary;
	private bool _rememberDevices;
	private bool _saveDownloadFiles;
	private int _statusTextTimeoutMilliseconds;
	private int _tcpRetries;

	#endregion Private Fields

	#region Constructors

	/// <summary>
	/// These defaults remain for any property that is absent from loaded JSON, or that was set to
	/// empty through a setter that ignores empty input.
	/// </summary>
	public Settings()
	{
		_bypassARPTable = true;
		_customerId = string.Empty;
		_detailedExceptionLogging = false;
		_deviceStatusRefreshRate = 2;
		_deviceUsername = "admin";
		_devMode = false;
		_displayRESTMessages = false;
		_eIDC32Password = "admin";
		_eIDCPlusPassword = string.Empty;
		_eventRefreshRate = 1;
		_firmwareFolder = string.Empty;
		_fullLogging = false;
		_inProgress = false;
		_inputRefreshRate = 5;
		_localPrimary = string.Empty;
		_localSecondary = string.Empty;
		_maxBufferedEvents = 10;
		_registrationFirmwareFile = "firmware.json";
		_registrationFirmwareFolder = "/eidc32firmware/";
		_registrationFirmwareFolderHttps = "/firmware/";
		_registrationCertificateFile = "certificate.json";
		_registrationPrimary = "registration.example";
		_registrationSecondary = "203.0.113.10";
		_rememberDevices = false;
		_saveDownloadFiles = false;
		_statusTextTimeoutMilliseconds = 15000;
		_tcpRetries = 1;
	}

	/// <summary>
	/// Keeps all defaults and only sets the IsEmpty marker; Deserialize uses it to signal failure.
	/// </summary>
	public Settings(bool isEmpty)
		: this()
	{
		IsEmpty = isEmpty;
	}

	#endregion Constructors

	#region Public Methods

	public void LoadSiteInformation(Settings_Site siteData)
	{
		// An empty site leaves all settings unchanged.
		if (siteData.IsEmpty) return;

		// Values pass through the public setters, so each one raises a notification.
		BypassARPTable = siteData.BypassARPTable;
		CustomerId = siteData.CustomerId;
		// Empty site values for the user name and the two passwords are ignored by those setters,
		// while CustomerId and the local servers are overwritten even with empty values.
		// RememberDevices is not among the copied values.
		DeviceUserName = siteData.DeviceUserName;
		EIDC32Password = siteData.EIDC32Password;
		EIDCPlusPassword = siteData.EIDCPlusPassword;
		LocalPrimary = siteData.LocalPrimary;
		LocalSecondary = siteData.LocalSecondary;
	}

	/// <summary>
	///     Converts a JSON string into a Settings object.
	/// </summary>
	public static Settings Deserialize(string json)
	{
		// Null or empty text yields a default instance marked empty.
		if (string.IsNullOrEmpty(json)) return new(true);
		try
		{
			// The JSON literal null deserializes to null, which also falls back to an empty
			// instance.
			return JsonSerializer.Deserialize(json, JSONContext.SettingsJsonContext.Default.Settings) ?? new(true);
		}
		catch
		{
			// Any parse failure is swallowed and reported only through the IsEmpty marker.
			return new(true);
		}
	}

	/// <summary>
	///     Converts a Settings object into a JSON string.
	/// </summary>
	public static string Serialize(Settings data)
	{
		// Writes all properties except those marked JsonIgnore.
		return JsonSerializer.Serialize(data, JSONContext.SettingsJsonContext.Default.Settings);
	}

	#endregion Public Methods
}
