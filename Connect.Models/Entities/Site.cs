/*
 * Describes a remembered site, made of an id derived from a network id, a gateway address, an
 * optional friendly name and creation and last-visit times. Each property assignment raises a
 * change notification. Static helpers convert a single site or a list to and from JSON, returning
 * an empty-marked site or an empty list when the input is missing or malformed.
 */
using Connect.Library;

namespace Connect.Models.Entities;

public sealed class Site : CommonBase
{
	#region Public Properties

	public string Id
	{
		get => _id;
		set
		{
			_id = value;
			RaisePropertyChanged();
		}
	}

	public string GatewayAddress
	{
		get => _gatewayAddress;
		set
		{
			_gatewayAddress = value;
			RaisePropertyChanged();
		}
	}

	public string NetworkId
	{
		get => _networkId;
		set
		{
			_networkId = value;
			RaisePropertyChanged();
		}
	}

	public string FriendlyName
	{
		get => _friendlyName;
		set
		{
			_friendlyName = value;
			RaisePropertyChanged();
		}
	}

	public DateTime LastVisited
	{
		get => _lastVisited;
		set
		{
			_lastVisited = value;
			RaisePropertyChanged();
		}
	}

	public DateTime CreatedDate
	{
		get => _createdDate;
		set
		{
			_createdDate = value;
			RaisePropertyChanged();
		}
	}

    #endregion Public Properties

    #region Properties

    /// <summary>
    /// This is computed and left out of JSON. A friendly name "Office" with gateway G gives "Office
    /// (G)", and an empty friendly name gives just G.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public string DisplayName
	{
		get
		{
			if (!string.IsNullOrEmpty(FriendlyName))
				return FriendlyName + " (" + GatewayAddress + ")";
			return GatewayAddress;
		}
	}

    #endregion Properties

	#region Private Fields

	private string _id;
	private string _gatewayAddress;
	private string _networkId;
	private string _friendlyName;
	private DateTime _lastVisited;
	private DateTime _createdDate;

	#endregion Private Fields

	#region Constructors

	/// <summary>
	///     Creates an empty site
	/// </summary>
	public Site()
	{
		_id = string.Empty;
		_gatewayAddress = string.Empty;
		_networkId = string.Empty;
		_friendlyName = string.Empty;
		// Both times are set to the local time when the site is created.
		_lastVisited = DateTime.Now;
		_createdDate = DateTime.Now;
	}

	public Site(string gatewayAddress, string AccessibleNetworkId)
		: this()
	{
		// The id comes from the network id through GenerateSiteId, so sites on the same network
		// get the same id.
		_id = GenerateSiteId(AccessibleNetworkId);
		_gatewayAddress = gatewayAddress;
		_networkId = AccessibleNetworkId;
	}

	public Site(bool isEmpty)
		: this()
	{
		IsEmpty = isEmpty;
	}

	#endregion Constructors

	#region Public Methods

	/// <summary>
	/// The id is lowercased and its braces removed, then cut at the first dash: "{ABCD12-EF}"
	/// becomes "abcd12". With no dash, or a dash at the start, the whole cleaned string is kept.
	/// </summary>
	public static string GenerateSiteId(string AccessibleNetworkId)
	{
		AccessibleNetworkId = AccessibleNetworkId.ToLowerInvariant().Replace("{", "").Replace("}", "");
		var dashPos = AccessibleNetworkId.IndexOf('-');
		return dashPos > 0 ? AccessibleNetworkId[..dashPos] : AccessibleNetworkId;
	}

	public static Site Deserialize(string json)
	{
		// Empty text, a null result or any exception all yield a site marked empty.
		if (string.IsNullOrEmpty(json)) return new(true);
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.SiteJsonContext.Default.Site) ?? new(true);
		}
		catch
		{
			return new(true);
		}
	}

	/// <summary>
	///     Converts a JSON string into a list of sites.
	/// </summary>
	public static List<Site> DeserializeList(string json)
	{
		// Failures yield an empty list, so callers can't tell bad JSON from no sites.
		if (string.IsNullOrEmpty(json)) return [];
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.SiteJsonContext.Default.ListSite) ?? [];
		}
		catch
		{
			return [];
		}
	}

	public static string Serialize(Site data)
	{
		return JsonSerializer.Serialize(data, JSONContext.SiteJsonContext.Default.Site);
	}

	public static string Serialize(List<Site> list)
	{
		return JsonSerializer.Serialize(list, JSONContext.SiteJsonContext.Default.ListSite);
	}

	#endregion Public Methods
}
