/*
 * Event data carrying an IP address as a string, used by the delete-device delegate.
 */
using System;

namespace Connect.Models
{
    public sealed class IPAddressEventArgs : EventArgs
    {
        public IPAddressEventArgs(string ipAddress)
        {
            IPAddress = ipAddress;
        }

        public string IPAddress { get; }
    }
}
