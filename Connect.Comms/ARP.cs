/*
 * Resolves an IPv4 address to a MAC address through the native SendARP call, and wraps the IP
 * Helper ARP table calls GetIpNetTable and FreeMibTable with logging. SendARPRequest writes the
 * MAC into its ref argument and returns an empty string on success or an error message otherwise.
 * The table methods pass the caller's pointer and size straight through. MIB_IPNETROW gives
 * callers a managed layout for reading rows from a table buffer.
 */
using System;
using System.Runtime.InteropServices;
using Connect.Comms.Interfaces;
using Connect.Models.Entities;
using Microsoft.Extensions.Logging;

namespace Connect.Comms
{
    /// <summary>
    /// Wrapper for the IP Helper Application Interface Library.
    /// </summary>
    public sealed class ARP : CommsCommandBase, IARP
    {
        /// <summary>
        /// The logger goes to CommsCommandBase, whose level-checked LogInformation helper every
        /// method here uses.
        /// </summary>
        public ARP(ILogger<ARP> logger) : base(logger)
        {
        }
        /// <summary>
        /// Returns 0 on success; pMacAddr receives the hardware address, and PhyAddrLen goes in as
        /// the buffer size and is written back by the native call.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, [Out] byte[] pMacAddr, ref int PhyAddrLen);
        /// <summary>
        /// GetIpNetTable returns this code when size is too small and writes the needed size back,
        /// so callers of GetTheIPNetTable can compare against it, allocate and call again.
        /// </summary>
        public const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_BAD_NET_NAME = 67;
        private const int ERROR_BUFFER_OVERFLOW = 111;
        private const int ERROR_GEN_FAILURE = 31;
        private const int ERROR_INVALID_PARAMETER = 87;
        private const int ERROR_INVALID_USER_BUFFER = 1784;
        private const int ERROR_NOT_FOUND = 1168;
        private const int ERROR_NOT_SUPPORTED = 50;

        /// <summary>
        /// Sequential layout matches the native row: two 4-byte fields, eight single-byte MAC
        /// slots, then 4-byte address and type, 24 bytes in all; only the first dwPhysAddrLen MAC
        /// bytes hold the address.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_IPNETROW
        {
            [MarshalAs(UnmanagedType.U4)]
            public int dwIndex;
            [MarshalAs(UnmanagedType.U4)]
            public int dwPhysAddrLen;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac0;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac1;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac2;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac3;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac4;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac5;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac6;
            [MarshalAs(UnmanagedType.U1)]
            public byte mac7;
            [MarshalAs(UnmanagedType.U4)]
            public int dwAddr;
            [MarshalAs(UnmanagedType.U4)]
            public int dwType;
        }

        [DllImport("IpHlpApi.dll")]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int GetIpNetTable(IntPtr pIpNetTable, [MarshalAs(UnmanagedType.U4)] ref int pdwSize, bool bOrder);

        [DllImport("IpHlpApi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int FreeMibTable(IntPtr plpNetTable);

        /// <summary>
        /// Send an ARP request to get the MAC address.
        /// </summary>
        /// <param name="destinationIP">IP address to resolve.</param>
        /// <param name="macAddress">Returned MAC address.</param>
        public string SendARPRequest(string destinationIP, ref string macAddress)
        {
            const string CurrentMethod = nameof(SendARPRequest);

            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[] { CurrentMethod, destinationIP });

            // Six bytes hold an Ethernet MAC; the length is passed by reference so the native call
            // can read and update it.
            byte[] macAddr = new byte[6];
            int macAddrLen = macAddr.Length;
            string message = string.Empty;

            // SendARP takes the destination as an int, so the text address is converted first; a
            // SrcIP of 0 lets the system pick the source interface.
            var dwRemoteIP = FoundNetwork.ToInt32(destinationIP);
            
            var result = SendARP(dwRemoteIP, 0, macAddr, ref macAddrLen);

            if (result == 0)
            {
                // BitConverter gives hyphen-separated uppercase hex pairs, e.g. bytes 00 1A 2B 3C
                // 4D 5E become "00-1A-2B-3C-4D-5E".
                macAddress = BitConverter.ToString(macAddr, 0, 6);
            }
            else
            {
                // On any nonzero result the caller still gets a value, the literal "UNKNOWN",
                // while the returned message explains the failure.
                macAddress = "UNKNOWN";
            }

            LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", new object[] { CurrentMethod, "MACAddress returned is " + macAddress });

            // An empty return string signals success; any other return is an error message.
            if (result == 0)
            {
                return string.Empty;
            }
            
            // Maps the native result code to text; any code not listed, including
            // ERROR_INSUFFICIENT_BUFFER, falls to "Unknown error".
            switch (result)
            {
                case ERROR_BAD_NET_NAME:
                    message = "The network name cannot be found.";
                    break;

                case ERROR_BUFFER_OVERFLOW:
                    message = "The file name is too long.";
                    break;

                case ERROR_GEN_FAILURE:
                    message = "A device attached to the system is not functioning.";
                    break;

                case ERROR_INVALID_PARAMETER:
                    message = "The parameter is incorrect.";
                    break;

                case ERROR_INVALID_USER_BUFFER:
                    message = "The supplied user buffer is not valid for the requested operation.";
                    break;

                case ERROR_NOT_FOUND:
                    message = "Element not found.";
                    break;

                case ERROR_NOT_SUPPORTED:
                    message = "The request is not supported.";
                    break;

                default:
                    message = "Unknown error";
                    break;
            }

            LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", [CurrentMethod, "Returning the message", message]);

            return message;
        }

        /// <summary>
        /// Logs the arguments, then passes them to GetIpNetTable; because size is ref, the size
        /// written back by the native call reaches the caller.
        /// </summary>
        public int GetTheIPNetTable(IntPtr tablePointer, [MarshalAs(UnmanagedType.U4)] ref int size, bool order)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₃⁰{Param0}⁰¹{Param1}¹²{Param2}²", new object[] { nameof(GetTheIPNetTable), tablePointer, size, order });

            return GetIpNetTable(tablePointer, ref size, order);
        }

        public void FreeMIBTable(IntPtr ptr)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[] { nameof(FreeMIBTable), ptr });

            // The native result is discarded, so a failed free is neither logged nor reported.
            _ = FreeMibTable(ptr);
        }
    }
}
