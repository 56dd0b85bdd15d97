/*
 * Inspection contract: nullable status text and a synchronous data load.
 */
namespace ZensaVex.CommandClasses.Interfaces;

public interface IInspectionViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    string? StatusText { get; set; }

    void GetData();
}
