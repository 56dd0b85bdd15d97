using Connect.Library;
using Connect.Models.REST.CommonModels;
using Connect.Models.TCP;

namespace Connect.Models.Entities;

/// <summary>
/// The network settings of a device, read over REST (<see cref="NICConfig"/>, EIDC Plus)
/// or TCP (<see cref="CmdNetworkInfo"/>, EIDC32).
/// </summary>
public sealed class NetworkInformation : CommonBase
{
	#region Public Properties

	/// <summary>
	/// IPAddress and DNSServer are copied as text from the REST reply; the TCP reply has no DNS
	/// server, so this stays empty there.
	/// </summary>
	public string IPAddress { get; set; }
	public bool IsDHCPEnabled { get; set; }
	public string Gateway { get; set; }
	public string SubnetMask { get; set; }
	public string DNSServer { get; set; }
	public ushort TCPPort { get; set; }
	public ushort UDPPort { get; set; }
	public ushort UDPClient { get; set; }

	/// <summary>
	/// True when the device's TCP port is not the one the app talks to.
	/// </summary>
	public bool InErrorState { get; set; }

	/// <summary>
	/// True when the settings differ from those read from the device, which then restarts with them.
	/// </summary>
	public bool WillReboot => !IsEmpty && ToString() != _original;

	#endregion Public Properties

	#region Private Fields

	/// <summary>
	/// Snapshot of ToString() taken at the end of each constructor. WillReboot compares against it,
	/// so any later property change counts as a change.
	/// </summary>
	private readonly string _original;

	#endregion Private Fields

	#region Constructors

	public NetworkInformation()
	{
		IPAddress = string.Empty;
		Gateway = string.Empty;
		SubnetMask = string.Empty;
		DNSServer = string.Empty;
		// The default constructor snapshots empty values, so setting any field afterwards makes
		// WillReboot true unless IsEmpty is set.
		_original = ToString();
	}

	public NetworkInformation(bool isEmpty) : this()
	{
		IsEmpty = isEmpty;
	}

	public NetworkInformation(NICConfig config)
	{
		IPAddress = config.IPAddress;
		// DHCPEnabled arrives as text. Anything bool.TryParse rejects, such as "1", "yes" or null,
		// counts as off.
		IsDHCPEnabled = bool.TryParse(config.DHCPEnabled, out bool dhcp) && dhcp;
		Gateway = config.Gateway;
		SubnetMask = config.SubnetMask;
		DNSServer = config.DNSServer;
		_original = ToString();
	}

	public NetworkInformation(CmdNetworkInfo info)
	{
		IPAddress = info.IPAddress;
		IsDHCPEnabled = info.DHCPEnabled;
		// The gateway and mask arrive as bytes and are formatted here. The IP address already
		// comes as text.
		Gateway = Global.FormatIPBytes(info.Gateway);
		SubnetMask = Global.FormatIPBytes(info.SubnetMask);
		DNSServer = string.Empty;
		TCPPort = info.TCPServerPort;
		UDPPort = info.UDPServerPort;
		UDPClient = info.UDPClientPort;
		// Only the TCP reply sets InErrorState; REST readings leave it false and the ports at 0.
		InErrorState = TCPPort != Global.TCPPort;
		_original = ToString();
	}

	#endregion Constructors

	#region Public Methods

	public List<LabelValue> BuildInspectionList(bool isPlus)
	{
		List<LabelValue> infoList = [];

		infoList.Add(new LabelValue(DisplayStrings.IPAddress + DisplayStrings.Colon, IPAddress));
		infoList.Add(new LabelValue(DisplayStrings.DHCPEnabled + DisplayStrings.Colon, IsDHCPEnabled));
		infoList.Add(new LabelValue(DisplayStrings.SubnetMask + DisplayStrings.Colon, SubnetMask));
		infoList.Add(new LabelValue(DisplayStrings.Gateway + DisplayStrings.Colon, Gateway));

		// Plus shows the DNS server and EIDC32 shows the ports, matching which reply fills which
		// fields.
		if (isPlus)
		{
			infoList.Add(new LabelValue(DisplayStrings.DNSServer + DisplayStrings.Colon, DNSServer));
		}
		else
		{
			infoList.Add(new LabelValue(DisplayStrings.TCPPort + DisplayStrings.Colon, TCPPort));
			infoList.Add(new LabelValue(DisplayStrings.UDPPort + DisplayStrings.Colon, UDPPort));
			infoList.Add(new LabelValue(DisplayStrings.UDPClient + DisplayStrings.Colon, UDPClient));
		}

		return infoList;
	}

	/// <summary>
	/// This text is also the snapshot WillReboot compares, so a setting left out of it is never
	/// seen as changed.
	/// </summary>
	public override string ToString() =>
		$"IPAddress: {IPAddress}, DHCPEnabled: {IsDHCPEnabled}, SubnetMask: {SubnetMask}, Gateway: {Gateway}, DNSServer: {DNSServer}, TCPPort: {TCPPort}, UDPPort: {UDPPort}, UDPClient: {UDPClient}";

	#endregion Public Methods
}
