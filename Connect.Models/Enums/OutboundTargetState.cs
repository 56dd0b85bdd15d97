namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the set of outbound states.
/// </summary>
public enum OutboundTargetState
{
    /// <summary>
    /// RW: signifies an error (-1)
    /// </summary>
    OB_TARGET_UNKNOWN = -1,
    /// <summary>
    /// RW: starting state (0)
    /// </summary>
    OB_TARGET_INITIALIZE = 0,
    /// <summary>
    /// RW: configure update server
    /// </summary>
    OB_TARGET_CERT_UPDATE_SERVER_INIT,
    /// <summary>
    /// RW: connecting to update server
    /// </summary>
    OB_TARGET_CERT_UPDATE_SERVER_CONNECTING,
    /// <summary>
    /// RW: connected to update server
    /// </summary>
    OB_TARGET_CERT_UPDATE_SERVER_CONNECTED,
    /// <summary>
    /// RW: configure provisioning server
    /// </summary>
    OB_TARGET_PROVISIONING_SERVER_INIT,
    /// <summary>
    /// RW: connecting to provisioning server
    /// </summary>
    OB_TARGET_PROVISIONING_SERVER_CONNECTING,
    /// <summary>
    /// RW: connected to provisioning server
    /// </summary>
    OB_TARGET_PROVISIONING_SERVER_CONNECTED,
    /// <summary>
    /// RW: configure IA
    /// </summary>
    OB_TARGET_IA_INIT,
    /// <summary>
    /// RW: connecting to IA
    /// </summary>
    OB_TARGET_IA_CONNECTING,
    /// <summary>
    /// RW: connected to IA
    /// </summary>
    OB_TARGET_IA_CONNECTED
}
