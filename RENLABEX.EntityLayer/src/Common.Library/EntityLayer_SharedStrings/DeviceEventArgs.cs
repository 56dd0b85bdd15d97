using System;
using RENLABEX.EntityLayer.Entities;

namespace RENLABEX.EntityLayer
{
    // Custom EventArgs class to pass device via events
    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the device to event handlers; the property is read-only once the args are built.
        /// </summary>
        public DeviceEventArgs(Device device)
        {
            Device = device;
        }

        public Device Device { get; }
    }
}
