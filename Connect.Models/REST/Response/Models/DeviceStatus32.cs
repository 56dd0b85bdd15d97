using Connect.Library;
using Connect.Models.REST.Converters;
using Connect.Models.REST.Interfaces;
using System.Net;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace Connect.Models.REST.Response.Models;

public sealed class DeviceStatus32 : CommonBase, IDeviceStatus
{
	/// <summary>
	/// Primary local host disabled setting
	/// </summary>	
	[JsonPropertyName("disabled")]
	public int Disabled { get; set; }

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
	/// Any pending state
	/// </summary>
	public int TargetState { get; set; }

	/// <summary>
	/// Is the system a Plus device, always false here
	/// </summary>
	[JsonIgnore]
	public bool IsPlus { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public DeviceStatus32()
	{
		// ObTimer, ObState and TargetState start at -1, and that value stays whenever the JSON
		// omits them.
		Disabled = 0;
		UsingPrimary = 0;
		RetryCount = 0;
		ObTimer = -1;
		CurrentTick = 0;
		ObState = -1;
		ObSocket = 0;
		HostIp = IPAddress.None;
		HostPort = 0;
		DnsServer = IPAddress.None;
		RetryInterval = 0;
		ParserConnected = 0;
		// This property has no JsonPropertyName, unlike DeviceStatusPlus, which maps it to
		// "_obTargetState".
		TargetState = -1;
		// Ignored by JSON, so it keeps this false after deserialization.
		IsPlus = false;
	}

	/// <summary>
	/// Public Constructor that takes isEmpty
	/// </summary>
	public DeviceStatus32(bool isEmpty) : this()
	{
		// this() runs first, so every default is set before IsEmpty.
		IsEmpty = isEmpty;
	}

	/// <summary>
	/// Given a string which is malformed Json, fix it up to allow the deseriaizer to handle it.
	/// </summary>
	public static string FixMalformedJson(string input)
	{
		// ============================================================
		// 1. Quote property names missing quotes (even multi-word ones)
		//    Matches names like: Some Name: value
		// ============================================================
		string pattern = @"([{,]\s*)([A-Za-z_][\w\s]*)(?=\s)";
		// Only unquoted names directly after { or , and followed by whitespace match. For example,
		// {HAL connection 1 becomes {"HAL connection" 1.
		input = Regex.Replace(input, pattern, m =>
		{
			string name = m.Groups[2].Value.Trim();
			return $"{m.Groups[1]}\"{name}\"";
		});

		// ============================================================
		// 2. Add colons where missing between property name and value
		// ============================================================
		pattern = @"(\""[A-Za-z_][\w\s]*\"")\s+([^,\}\s]+)";
		// Depends on step 1 having quoted the name. For example, "_retryCount" 3 becomes
		// "_retryCount": 3.
		input = Regex.Replace(input, pattern, "$1: $2");

		// ============================================================
		// 3. Fix "hostIp": and "dnsServer": values containing colons
		//    Wrap them in quotes and split out port if present
		// ============================================================

		// hostIp: value is IP:Port
		pattern = @"(\""hostIp\""):\s*([0-9\.]+):([0-9]+)";
		input = Regex.Replace(input, pattern, "\"hostIp\": \"$2\", \"hostPort\": $3");

		// dnsServer: value is raw IP (add quotes)
		pattern = @"(\""dnsServer\""):\s*([0-9\.]+)";
		input = Regex.Replace(input, pattern, "\"dnsServer\": \"$2\"");

		// Fix: "HAL connection" value bound to wrong key
		pattern = @"(\""HAL connection\"")\s+([0-9]+)";
		// Adds a colon if "HAL connection" is still followed directly by its number.
		input = Regex.Replace(input, pattern, "$1: $2");

		// ============================================================
		// 4. Insert missing commas between consecutive key-value pairs
		// ============================================================
		pattern = @"([0-9\""])\s+(\""[A-Za-z_][\w\s]*\"")";
		// Only already quoted names after a digit or quote get a comma. For example, -1
		// "_obSocket" becomes -1, "_obSocket".
		input = Regex.Replace(input, pattern, "$1, $2");

		// ============================================================
		// 5. Remove trailing commas before closing brackets
		// ============================================================
		pattern = @",\s*([\}\]])";
		// Runs last, so commas added by earlier steps before } or ] are dropped too.
		input = Regex.Replace(input, pattern, "$1");

		return input;
	}
}
