/*
 * Event data carrying a single Device, used by the add-device and update-device delegates.
 */
using Connect.Models.Entities;

namespace Connect.Models;

public sealed class DeviceEventArgs(Device device) : EventArgs
{
    public Device Device { get; } = device;
}
