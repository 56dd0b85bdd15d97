using Connect.Models.Entities;
using Connect.Models.TCP;

namespace Connect.Comms.Interfaces;

/// <summary>
/// In the shown TCPCommander, failure comes back as an unsuccessful CommandResponse and not as
/// null. QueryAsync is sent as a QRY command through SendAsync.
/// </summary>
public interface ITCPCommander
{
    /// <summary>
    /// Sends a query via TCP and waits for a response.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>The response received, or null if unsuccessful.</returns>
    Task<CommandResponse?> QueryAsync(Gizmo gizmo);

    /// <summary>
    /// Sends a command via TCP to a device.
    /// </summary>
    /// <param name="command">The command to be sent.</param>
    /// <returns>The response received, or null if unsuccessful.</returns>
    Task<CommandResponse?> SendAsync(string command, Gizmo gizmo);

    /// <summary>
    /// Overloaded method for sending a command via TCP to a device.
    /// </summary>
    /// <param name="command">The command to be sent.</param>
    /// <param name="data">
    ///  Data to be sent with the command to the device, data
    ///    * should be separated with a comma, for example:
    ///    10:00:AC:CC:44:EB,update_test
    /// </param>
    /// <returns>The response received, or null if unsuccessful.</returns>
    Task<CommandResponse?> SendAsync(string command, string data, Gizmo gizmo);
}
