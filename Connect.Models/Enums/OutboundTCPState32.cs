namespace Connect.Models.Enums;
/// <summary>
/// Enumerates the kinds of outbound tcp states.
/// </summary>
public enum OutboundTCPState32
{
    /// <summary>
    /// RW: unknown             (-1)
    /// </summary>
    OB_SM_UNKNOWN = -1,
    /// <summary>
    /// RW: start               (1)
    /// </summary>
    OB_SM_START = 1,
    /// <summary>
    /// RW: dns_resolve
    /// </summary>
    OB_SM_DNSRESOLVE,
    /// <summary>
    /// RW: have_ip
    /// </summary>
    OB_SM_HAVEIP,
    /// <summary>
    /// RW: resolving_mac
    /// </summary>
    OB_SM_RESOLVING_MAC,
    /// <summary>
    /// RW: connecting
    /// </summary>
    OB_SM_CONNECTING,
    /// <summary>
    /// RW: socket_obtained
    /// </summary>
    OB_SM_SOCKET_OBTAINED,
    /// <summary>
    /// RW: start ssl
    /// </summary>
    OB_SM_START_SSL,
    /// <summary>
    /// RW: send connected_msg
    /// </summary>
    OB_SM_SEND_CONNECTED_MSG,
    /// <summary>
    /// RW: connectionestablished
    /// </summary>
    OB_SM_CONNECTIONESTABLISHED,
    /// <summary>
    /// R: connected
    /// </summary>
    OB_SM_CONNECTED,
    /// <summary>
    /// RW: delay disconnect
    /// </summary>
    OB_SM_DELAY_DISCONNECT,
    /// <summary>
    /// RW: disconnect
    /// </summary>
    OB_SM_DISCONNECT,
    /// <summary>
    /// R: done
    /// </summary>
    OB_SM_DONE
}
