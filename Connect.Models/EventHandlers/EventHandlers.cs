/*
 * Declares the asynchronous event delegate types for device-list changes, discovery, progress and
 * status text. Each returns a Task, so code raising the event can await its handlers. Two of them
 * take DeviceEventArgs and two take plain EventArgs.
 */
using System;
using System.Threading.Tasks;
using Connect.Models.Entities;

namespace Connect.Models.EventHandlers
{
    public delegate Task AddDeviceEventHandler(object sender, DeviceEventArgs e);

    public delegate Task ClearDeviceListEventHandler(object sender, EventArgs e);

    public delegate Task DeleteDeviceEventHandler(object sender, IPAddressEventArgs e);

    public delegate Task DiscoverEventHandler(object sender, EventArgs e);

    public delegate Task ProgressUpdateEventHandler(object sender, ProgressUpdateEventArgs e);

    public delegate Task StatusTextEventHandler(object sender, StatusTextEventArgs e);

    public delegate Task UpdateDeviceEventHandler(object sender, DeviceEventArgs e);
}
