using System.Net;

namespace Connect.Models.REST.Interfaces;

/// <summary>
/// elements that reflect the state of the cabinet and host
/// </summary>
public interface IDeviceStatus
{
    /// <summary>
    /// The state of the primary or secondary point interface
    /// </summary>
    int UsingPrimary { get; set; }
    /// <summary>
    /// The number of outbound tries done since the last successful connection .
    /// </summary>
    int RetryCount { get; set; }
    /// <summary>
    /// The internal timer the device is keeping used for the systems heartbeat.
    /// </summary>
    long ObTimer { get; set; }
    long CurrentTick { get; set; }
    /// <summary>
    /// The current state of the outbound TCP connection
    /// </summary>
    int ObState { get; set; }
    /// <summary>
    /// The socket number the outbound TCP connection is using.
    /// </summary>
    int ObSocket { get; set; }
    /// <summary>
    /// The current target state for the connection.
    /// </summary>
    int TargetState { get; set; }
    /// <summary>
    /// The current address of the host the connection is attempting to use.
    /// </summary>
    IPAddress HostIp { get; set; }
    /// <summary>
    /// The current port to whcih the device is attempting to establish the outbound TCP connection.
    /// </summary>
    int HostPort { get; set; }
    /// <summary>
    /// The kind of DNSResolve the device is using.
    /// </summary>
    IPAddress DnsServer { get; set; }
    /// <summary>
    /// The wait interveral for the reconnect being caluclated.
    /// </summary>
    int RetryInterval { get; set; }
    /// <summary>
    /// Connection state of the serial port, if applicable.
    /// </summary>
    int ParserConnected { get; set; }
    /// <summary>
    /// Signals that the instance was created as a place holder.
    /// </summary>
    bool IsEmpty { get; set; }
    /// <summary>
    /// ObState is a raw int. OutboundTCPState32 starts at 1 and has OB_SM_RESOLVING_MAC, while
    /// OutboundTCPStatePlus starts at 0 without it. The same number therefore names different
    /// states in the two enums.
    /// </summary>
    bool IsPlus { get; set; }
}
