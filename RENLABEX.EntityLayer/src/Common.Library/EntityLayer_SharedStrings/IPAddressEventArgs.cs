/*
 * Event payload that carries an IP address as an unparsed string.
 */
using System;

namespace RENLABEX.EntityLayer
{
    public class IPAddressEventArgs : EventArgs
    {
        public IPAddressEventArgs(string ipAddress)
        {
            IPAddress = ipAddress;
        }

        public string IPAddress { get; }
    }
}
