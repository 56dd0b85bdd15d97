using Connect.Library;
using Connect.Models.REST.Converters;
using Connect.Models.REST.Interfaces;
using System.Net;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Connect.Models.REST.Response.Models;

public sealed class DeviceStatusPlus : CommonBase, IDeviceStatus
{
	/// <summary>
	/// Using Primary or Secondary DNS
	/// </summary>
	[JsonPropertyName("_bUsingPrimary")]
	public int UsingPrimary { get; set; }

	/// <summary>
	/// Leading-underscore keys are bound exactly as the device writes them.
	/// </summary>
	[JsonPropertyName("_retryCount")]
	public int RetryCount { get; set; }

	[JsonPropertyName("_obTimer")]
	public long ObTimer { get; set; }

	/// <summary>
	/// Current tick ( time )
	/// </summary>	
	[JsonPropertyName("currentTick")]
	public long CurrentTick { get; set; }

	/// <summary>
	/// OutBound State
	/// </summary>	
	[JsonPropertyName("_obState")]
	public int ObState { get; set; }

	[JsonPropertyName("_obSocket")]
	public int ObSocket { get; set; }
		
	/// <summary>
	/// Any pending state
	/// </summary>
	[JsonPropertyName("_obTargetState")]
	public int TargetState { get; set; }

	/// <summary>
	/// IPAddress Host - returned as string
	/// </summary>
	[JsonConverter(typeof(IPAddressOrStringConverter))]
	[JsonPropertyName("hostIp")]
	public IPAddress? HostIp { get; set; }

	/// <summary>
	/// Host Port information
	/// </summary>
	[JsonPropertyName("hostPort")]
	public int HostPort { get; set; }

	/// <summary>
	/// IPAddress DNS - returned as string
	/// </summary>
	[JsonConverter(typeof(IPAddressOrStringConverter))]
	[JsonPropertyName("dnsServer")]
	public IPAddress? DnsServer { get; set; }

	/// <summary>
	/// Host retry interval
	/// </summary>
	[JsonPropertyName("retryInterval")]
	public int RetryInterval { get; set; }

	/// <summary>
	/// Is the panel connected to the HAL
	/// </summary>
	[JsonPropertyName("HAL connection")]
	public int ParserConnected { get; set; }

	/// <summary>
	/// Is the system a Plus device, set to true.
	/// </summary>
	[JsonIgnore]
	public bool IsPlus { get; set; }

	/// <summary>
	/// The current firmware version
	/// </summary>
	public string FirmwareVersion { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public DeviceStatusPlus()
	{
		// ObTimer, ObState and TargetState start at -1, and that value stays whenever the JSON
		// omits them.
		UsingPrimary = 0;
		RetryCount = 0;
		ObTimer = -1;
		CurrentTick = 0;
		ObState = -1;
		ObSocket = 0;
		TargetState = -1;
		HostIp = IPAddress.None;
		HostPort = 0;
		DnsServer = IPAddress.None;
		RetryInterval = 0;
		ParserConnected = 0;
		// Ignored by JSON, so a deserialized instance keeps this true.
		IsPlus = true;
		// This property has no JsonPropertyName, so it binds by property name under the context's
		// rules.
		FirmwareVersion = string.Empty;
	}

	/// <summary>
	/// Public Constructor that takes isEmpty
	/// </summary>
	public DeviceStatusPlus(bool isEmpty) : this()
	{
		// this() runs first, so every default is set before IsEmpty.
		IsEmpty = isEmpty;
	}

	/// <summary>
	/// Given a string which is malformed Json, fix it up to allow the deseriaizer to handle it.
	/// </summary>
	public static string FixMalformedJson(string input)
	{
		#region fix missing quotes around IP address
		// Matches a dotted quad right after a colon and before , or }. The octet values are not
		// range checked.
		string pattern = @"(:\s*)(\d{1,3}(?:\.\d{1,3}){3})(?=\s*[,}])";
		string replacement = "$1\"$2\"";
		// This is the only repair made for Plus devices. Everything else must already be valid
		// JSON.
		return Regex.Replace(input, pattern, replacement);
		#endregion
	}
}
