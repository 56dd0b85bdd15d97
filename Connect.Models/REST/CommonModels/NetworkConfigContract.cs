using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.JSONContext;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// configuring a Network Interface Adaptor in the Controller.
/// </summary>
public sealed class NICConfig : CommonBase
{
    #region Property Members

    /// <summary>
    /// Gets or sets a value indicating whether [DHCP enabled].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [DHCP enabled]; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName("dhcpEnabled")]
    public string? DHCPEnabled { get; set; }

    /// <summary>
    /// Gets or sets the gateway.
    /// </summary>
    /// <value>
    /// The gateway.
    /// </value>
    [JsonPropertyName("gateway")]
    public string Gateway { get; set; }

    /// <summary>
    /// Gets or sets the subnet mask.
    /// </summary>
    /// <value>
    /// The subnet mask.
    /// </value>
    [JsonPropertyName("subnetMask")]
    public string SubnetMask { get; set; }

    /// <summary>
    /// Gets or sets the ip address.
    /// </summary>
    /// <value>
    /// The ip address.
    /// </value>
    [JsonPropertyName("ipAddress")]
    public string IPAddress { get; set; }

    /// <summary>
    /// Gets or sets the DNS server.
    /// </summary>
    /// <value>
    /// The DNS server.
    /// </value>
    [JsonPropertyName("dnsServer")]
    public string DNSServer { get; set; }
    #endregion Property Members

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="NICConfig"/> class.
    /// </summary>
    public NICConfig()
    {
        // DHCPEnabled is text. "false" is lower case to match what the NetworkInformation
        // constructor produces.
        DHCPEnabled = "false";
        Gateway = string.Empty;
        SubnetMask = string.Empty;
        IPAddress = string.Empty;
        DNSServer = string.Empty;
    }

    /// <summary>
    /// Builds the payload from a NetworkInformation instance. A null argument throws
    /// ArgumentNullException.
    /// </summary>
    public NICConfig(NetworkInformation info)
    {
        ArgumentNullException.ThrowIfNull(info, nameof(info));

        IPAddress = info.IPAddress;
        DNSServer = info.DNSServer;
        Gateway = info.Gateway;
        SubnetMask = info.SubnetMask;
        // bool.ToString gives "True" or "False"; lowering it yields "true" or "false", the same
        // form as the default.
        DHCPEnabled = info.IsDHCPEnabled.ToString().ToLower();
    }

    /// <summary>
    /// Used by Deserialize to return a placeholder flagged through IsEmpty instead of null.
    /// </summary>
    public NICConfig(bool isEmpty) : this()
    {
        IsEmpty = isEmpty;
    }
    #endregion Constructor(s)

    #region Methods

    /// <summary>
    /// Deserializes the specified json.
    /// </summary>
    /// <param name="json">The json.</param>
    /// <returns></returns>
    public static NICConfig Deserialize(string json)
    {
        // Null or empty input returns an empty-flagged instance. Whitespace-only input reaches the
        // deserializer, fails, and is caught below.
        if (string.IsNullOrEmpty(json))
        {
            return new NICConfig(true);
        }

        // Any exception, not only JsonException, becomes an empty-flagged instance, so malformed
        // JSON never escapes this method.
        try
        {
            NICConfig? config = JsonSerializer.Deserialize(json, NICConfigJsonContext.Default.NICConfig);

            // The JSON literal null deserializes to null and is also turned into an empty-flagged
            // instance.
            return config ?? new NICConfig(true);
        }
        catch
        {
            NICConfig c = new NICConfig(true);
            return c;
        }
    }

    /// <summary>
    /// Serializes the specified data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <returns></returns>
    public static string Serialize(NICConfig data)
    {
        // Uses the source-generated NICConfigJsonContext, so property names come from the
        // JsonPropertyName attributes.
        return JsonSerializer.Serialize(data, NICConfigJsonContext.Default.NICConfig);
    }
    #endregion Methods
}
