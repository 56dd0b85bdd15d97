using System.Text.Json;
using System.Text.Json.Serialization;
using Connect.Library;

namespace Connect.Models.Entities;

/// <summary>
/// Login form state. Members marked JsonIgnore are screen-only and never serialized.
/// </summary>
public sealed class LoginData : CommonBase
{
	#region Public Properties

	public string UserName
	{
		get => _userName;
		set
		{
			_userName = value;
			RaisePropertyChanged();
		}
	}

	public string Password
	{
		get => _password;
		set
		{
			_password = value;
			RaisePropertyChanged();
		}
	}

	public string GarbeniaUrl
	{
		get => _garbeniaUrl;
		set
		{
			_garbeniaUrl = value;
			RaisePropertyChanged();
		}
	}

	public bool IsCloudHosted
	{
		get => _isCloudHosted;
		set
		{
			_isCloudHosted = value;
			RaisePropertyChanged();
			// IsPathVisible depends on both IsCloudHosted and IsOverridePath, so both setters must
			// raise it.
			RaisePropertyChanged(nameof(IsPathVisible));
		}
	}

	public bool IsOverridePath
	{
		get => _isOverridePath;
		set
		{
			_isOverridePath = value;
			RaisePropertyChanged();
			RaisePropertyChanged(nameof(IsPathVisible));
		}
	}

	#endregion Public Properties

	#region Properties

	[JsonIgnore]
	public bool DevMode
	{
		get => _devMode;
		set
		{
			_devMode = value;
			RaisePropertyChanged();
			RaisePropertyChanged(nameof(DebugMode));
		}
	}

	[JsonIgnore]
	public bool DebugMode => _devMode;

	[JsonIgnore]
	public bool UpdateInProgress
	{
		get => _inProgress;
		set
		{
			_inProgress = value;
			RaisePropertyChanged();
		}
	}

	[JsonIgnore]
	public bool IsPasswordObscured
	{
		get => _isPasswordObscured;
		set
		{
			_isPasswordObscured = value;
			RaisePropertyChanged();
			RaisePropertyChanged(nameof(HidePasswordImage));
		}
	}

	[JsonIgnore]
	public string HidePasswordImage => _isPasswordObscured ? "show_icon.png" : "hide_icon.png";

	[JsonIgnore]
	public bool IsPathVisible => _isOverridePath || !_isCloudHosted;

	#endregion Properties

	#region Private Fields

	private bool _devMode;
	private string _garbeniaUrl;
	private bool _inProgress;
	private bool _isCloudHosted;
	private bool _isOverridePath;
	private bool _isPasswordObscured;
	private string _password;
	private string _userName;

	#endregion Private Fields

	#region Constructors

	public LoginData()
	{
		_devMode = false;
		_garbeniaUrl = Global.ProductionGarbeniaUrl;
		_inProgress = false;
		_isCloudHosted = true;
		_isOverridePath = false;
		_isPasswordObscured = true;
		_password = string.Empty;
		_userName = string.Empty;
	}

	public LoginData(bool isEmpty)
		: this()
	{
		IsEmpty = isEmpty;
	}

	#endregion Constructors

	#region Public Methods

	/// <summary>
	/// Copies the per-site fields only; the password is left as it is. An empty site changes
	/// nothing.
	/// </summary>
	public void LoadSiteInformation(LoginData_Site siteData)
	{
		if (siteData.IsEmpty) return;

		UserName = siteData.UserName;
		GarbeniaUrl = siteData.GarbeniaUrl;
		IsCloudHosted = siteData.IsCloudHosted;
		IsOverridePath = siteData.IsOverridePath;
	}

	/// <summary>
	///     Converts a JSON string into a LoginData object.
	/// </summary>
	public static LoginData Deserialize(string json)
	{
		// Null, empty, invalid or literal "null" JSON all give an empty LoginData.
		if (string.IsNullOrEmpty(json)) return new(true);
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.LoginDataJsonContext.Default.LoginData) ?? new(true);
		}
		catch
		{
			return new(true);
		}
	}

	/// <summary>
	///     Converts a LoginData object into a JSON string.
	/// </summary>
	public static string Serialize(LoginData data)
	{
		return JsonSerializer.Serialize(data, JSONContext.LoginDataJsonContext.Default.LoginData);
	}

	#endregion Public Methods
}
