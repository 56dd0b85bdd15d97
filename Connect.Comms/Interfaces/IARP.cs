/*
 * Declares ARP lookup plus fetching and freeing an unmanaged IP-to-physical-address table buffer.
 */
using System.Runtime.InteropServices;

namespace Connect.Comms.Interfaces;

public interface IARP
{
    string SendARPRequest(string destinationIP, ref string macAddress);
    int GetTheIPNetTable(nint tablePointer, [MarshalAs(UnmanagedType.U4)] ref int size, bool order);
    void FreeMIBTable(nint ptr);
}
