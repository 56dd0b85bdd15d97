/*
 * Declares the command channel to a Gizmo: a query, plus sends of a command with or without a data
 * string, each yielding a CommandResponse.
 */
namespace RENLABEX.WebInterface.Interfaces
{
    using System.Net.Sockets;
    using System.Threading.Tasks;

    using RENLABEX.EntityLayer;
    using RENLABEX.EntityLayer.TCP;

    public interface ITCPCommander
    {
        Task<CommandResponse> QueryAsync(Gizmo gizmo);
        Task<CommandResponse> SendAsync(string command, Gizmo gizmo);
        Task<CommandResponse> SendAsync(string command, string data, Gizmo gizmo);
    }
}
