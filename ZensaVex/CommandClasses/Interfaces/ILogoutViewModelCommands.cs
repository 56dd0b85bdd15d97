/*
 * Logout contract: a single async logout on top of the base contract.
 */
namespace ZensaVex.CommandClasses.Interfaces;

public interface ILogoutViewModelCommands : IBaseViewModelCommands
{
    Task LogoutAsync();
}
