/*
 * Adds one operation to the device contract, an async fetch that returns a DeviceStatus entity.
 */
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface IDeviceStatusViewModelCommands : IDeviceBaseViewModelCommands, IBaseViewModelCommands
{
    Task<DeviceStatus> GetDeviceStatusAsync();
}
