using System.Text.Json;
using Connect.Library;

namespace Connect.Models.Entities;

/// <summary>
///     The part of the <see cref="LoginData"/> kept per site.
/// </summary>
public sealed class LoginData_Site : CommonBase
{
	#region Public Properties

	public string UserName { get; set; }
	public string GarbeniaUrl { get; set; }
	public bool IsCloudHosted { get; set; }
	public bool IsOverridePath { get; set; }

	#endregion Public Properties

	#region Constructors

	public LoginData_Site()
	{
		UserName = string.Empty;
		GarbeniaUrl = Global.ProductionGarbeniaUrl;
		IsCloudHosted = true;
		IsOverridePath = false;
	}

	/// <summary>
	/// Takes the per-site fields only, never the password. A null argument throws.
	/// </summary>
	public LoginData_Site(LoginData data)
	{
		UserName = data.UserName;
		GarbeniaUrl = data.GarbeniaUrl;
		IsCloudHosted = data.IsCloudHosted;
		IsOverridePath = data.IsOverridePath;
	}

	/// <summary>
	///     A site with no login file of its own yet: it is empty, so the login file's values stand.
	/// </summary>
	public LoginData_Site(bool initialize)
		: this()
	{
		IsEmpty = initialize;
	}

	#endregion Constructors

	#region Public Methods

	public static LoginData_Site Deserialize(string json)
	{
		// Null, empty, invalid or literal "null" JSON all give an empty site, which leaves the
		// login values unchanged when loaded.
		if (string.IsNullOrEmpty(json)) return new(true);
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.LoginDataJsonContext.Default.LoginData_Site) ?? new(true);
		}
		catch
		{
			return new(true);
		}
	}

	/// <summary>
	///     Converts a LoginData_Site object into a JSON string.
	/// </summary>
	public static string Serialize(LoginData_Site data)
	{
		return JsonSerializer.Serialize(data, JSONContext.LoginDataJsonContext.Default.LoginData_Site);
	}

	#endregion Public Methods
}
