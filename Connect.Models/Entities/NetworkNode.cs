using System.Text.Json.Serialization;
using Connect.Library;

namespace Connect.Models.Entities;

/// <summary>
/// An IP address seen while discovering: whether it answered a ping, and the MAC address and serial number found there.
/// </summary>
public sealed class NetworkNode : CommonBase
{
	#region Public Properties

	public string IPAddressString { get; set; }
	public string NetworkId { get; set; }
	public string NetworkName { get; set; }
	public string MACAddress { get; set; }
	public string SerialNumber { get; set; }
	public bool Ping { get; set; }
	public DateTime LastCheckDate { get; set; }
	public string StatusText { get; set; }

	/// <summary>
	/// Derived values are kept out of JSON, so only the stored fields are written and read back.
	/// </summary>
	[JsonIgnore]
	public bool HasMACAddress => !string.IsNullOrEmpty(MACAddress);

	[JsonIgnore]
	public bool HasStatusText => !string.IsNullOrEmpty(StatusText);

	[JsonIgnore]
	public string PingResultImage => Ping ? "checked_icon.png" : "overlay_badping_icon.png";

	#endregion Public Properties

	#region Constructors

	public NetworkNode()
	{
		IPAddressString = string.Empty;
		NetworkId = string.Empty;
		NetworkName = string.Empty;
		MACAddress = string.Empty;
		SerialNumber = string.Empty;
		StatusText = string.Empty;
	}

	public NetworkNode(string ipAddress) : this()
	{
		IPAddressString = ipAddress;
	}

	#endregion Constructors

	#region Public Methods

	/// <summary>
	/// Records the result and the network it was found on. A failed ping puts the bad-ping text in
	/// StatusText and a good one clears it.
	/// </summary>
	public void SetPing(bool ping, string networkId, string networkName)
	{
		Ping = ping;
		NetworkId = networkId;
		NetworkName = networkName;
		// Both SetPing and SetMAC stamp local time.
		LastCheckDate = DateTime.Now;
		StatusText = ping ? string.Empty : DisplayStrings.BadPing;
	}

	public void SetMAC(string mac)
	{
		MACAddress = mac;
		LastCheckDate = DateTime.Now;
	}

	/// <summary>
	/// Forgets the ping result, as the address may no longer answer.
	/// </summary>
	public void Clear()
	{
		// The MAC address, serial number and LastCheckDate are kept.
		Ping = false;
		StatusText = string.Empty;
	}

	/// <summary>
	/// Tab-separated, one column per field; NetworkId is not included.
	/// </summary>
	public override string ToString() =>
		$"{IPAddressString}\t{NetworkName}\t{(Ping ? DisplayStrings.True : DisplayStrings.False)}\t{MACAddress}\t{SerialNumber}\t{LastCheckDate}";

	#endregion Public Methods
}
