/*
 * Orders two IP addresses by comparing their bytes from left to right; the first byte that differs
 * decides the result.
 */
using System.Net;

namespace Connect.Library;

public static class IPAddressExtensions
{
    public static int CompareTo(this IPAddress current, IPAddress other)
    {
        var currentBytes = current.GetAddressBytes();
        var otherBytes = other.GetAddressBytes();

        for (int i = 0; i < currentBytes.Length; i++)
        {
            if (currentBytes[i] < otherBytes[i])
            {
                return -1;
            }

            if (currentBytes[i] > otherBytes[i])
            {
                return 1;
            }
        }
        return 0;
    }
}
