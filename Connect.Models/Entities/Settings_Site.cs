/*
 * Holds the part of the settings that is saved per site: ARP bypass, customer id, device
 * credentials, local servers and device remembering. These properties raise no notifications. The
 * password setters keep the previous value when given empty input. The constructor that takes a
 * Settings object copies its fields directly, and Deserialize returns an instance marked empty on
 * missing or bad JSON.
 */
using Connect.Library;

namespace Connect.Models.Entities;

public sealed class Settings_Site : CommonBase
{
    #region Public Properties

    public bool BypassARPTable
    {
        get => _bypassARPTable;
        set => _bypassARPTable = value;
    }

    public string CustomerId
    {
        get => _customerId;
        set => _customerId = value;
    }

    public string DeviceUserName
    {
        get => _deviceUsername;
        set => _deviceUsername = value;
    }

    public string EIDC32Password
    {
        get => _eIDC32Password;
        // Empty input keeps the current password. For example, JSON with an empty EIDC32Password
        // keeps the constructor's default.
        set => _eIDC32Password = string.IsNullOrEmpty(value) ? _eIDC32Password : value;
    }

    public string EIDCPlusPassword
    {
        get => _eIDCPlusPassword;
        set => _eIDCPlusPassword = string.IsNullOrEmpty(value) ? _eIDCPlusPassword : value;
    }

    public string LocalPrimary
    {
        get => _localPrimary;
        set => _localPrimary = value;
    }

    public string LocalSecondary
    {
        get => _localSecondary;
        set => _localSecondary = value;
    }

    public bool RememberDevices
    {
        get => _rememberDevices;
        set => _rememberDevices = value;
    }

    #endregion Public Properties

    #region Private Fields

    private bool _bypassARPTable;
	private string _customerId;
	private string _deviceUsername;
	private string _eIDC32Password;
	private string _eIDCPlusPassword;
	private string _localPrimary;
	private string _localSecondary;
	private bool _rememberDevices;

	#endregion Private Fields

	#region Constructors

	public Settings_Site()
	{
		_bypassARPTable = true;
		_customerId = string.Empty;
		_deviceUsername = "admin";
		_eIDC32Password = "admin";
		_eIDCPlusPassword = string.Empty;
		_localPrimary = string.Empty;
		_localSecondary = string.Empty;
		_rememberDevices = false;
	}

	/// <summary>
	/// Fields are written directly, bypassing the password setters. This constructor does not chain
	/// to the parameterless one, so every field is taken from the source settings, including
	/// RememberDevices.
	/// </summary>
	public Settings_Site(Settings data)
	{
		_bypassARPTable = data.BypassARPTable;
		_customerId = data.CustomerId;
		_deviceUsername = data.DeviceUserName;
		_eIDC32Password = data.EIDC32Password;
		_eIDCPlusPassword = data.EIDCPlusPassword;
		_localPrimary = data.LocalPrimary;
		_localSecondary = data.LocalSecondary;
		_rememberDevices = data.RememberDevices;
	}

	public Settings_Site(bool isEmpty)
		: this()
	{
		// Keeps the defaults and only sets the IsEmpty marker used as the failure result.
		IsEmpty = isEmpty;
	}

	#endregion Constructors

	#region Public Methods

	/// <summary>
	/// Empty text, a null result or any exception all yield an instance marked empty.
	/// </summary>
	public static Settings_Site Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json)) return new(true);
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.SettingsJsonContext.Default.Settings_Site) ?? new(true);
		}
		catch
		{
			return new(true);
		}
	}

	/// <summary>
	///     Converts a Settings_Site object into a JSON string.
	/// </summary>
	public static string Serialize(Settings_Site data)
	{
		// Uses the same SettingsJsonContext as Settings, with the Settings_Site type info.
		return JsonSerializer.Serialize(data, JSONContext.SettingsJsonContext.Default.Settings_Site);
	}

	#endregion Public Methods
}
