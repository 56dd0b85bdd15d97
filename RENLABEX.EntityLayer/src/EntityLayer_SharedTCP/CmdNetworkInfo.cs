/*
 * Holds a controller's network settings and converts them to and from the text form used by the
 * DataParser helpers. It can be filled from a NetworkInformation entity, where address strings
 * become four bytes in reversed order, or from raw data through Parse. FormatData writes the DHCP
 * flag, gateway, subnet, IP address and three ports. Parse reads no IP address, so the layout it
 * reads is four bytes shorter than the one FormatData writes.
 */
using RENLABEX.EntityLayer.Entities;
using Common.Library;
using System.Net;
using System.Text;

namespace RENLABEX.EntityLayer.TCP
{
    public class CmdNetworkInfo : DataParser
    {
        /// <summary>
        /// Response tag that identifies this data: "NET".
        /// </summary>
        public override string ResponseCommand { get { return "NET"; } }

        public bool DHCPEnabled { get; set; }

        public byte[] Gateway { get; set; }

        public byte[] SubnetMask { get; set; }

        public ushort TCPServerPort { get; set; }

        public ushort UDPServerPort { get; set; }

        public ushort UDPClientPort { get; set; }

        public string IPAddress { get; set; }

        public string RawData { get; set; }

        public CmdNetworkInfo()
        {
            IPAddress = string.Empty;
            DHCPEnabled = false;
            TCPServerPort = 0;
            UDPServerPort = 0;
            UDPClientPort = 0;
            // Arrays are sized to four bytes so Parse can fill them by index.
            Gateway = new byte[4];
            SubnetMask = new byte[4];
            RawData = string.Empty;
        }

        public CmdNetworkInfo(string rawData) : this()
        {
            Parse(rawData);
        }

        public CmdNetworkInfo(NetworkInformation network) : this()
        {
            IPAddress = network.IPAddress;
            DHCPEnabled = network.IsDHCPEnabled;
            Gateway = GetAddressBytes(network.Gateway);
            SubnetMask = GetAddressBytes(network.SubnetMask);
            TCPServerPort = network.TCPPort;
            UDPServerPort = network.UDPPort;
            UDPClientPort = network.UDPClient;
        }

        private static byte[] GetAddressBytes(string address)
        {
            // An address that fails to parse gives an empty array, which FormatAddress later pads
            // to four zero bytes.
            if (!System.Net.IPAddress.TryParse(address, out System.Net.IPAddress? ipAddress))
                return [];
            var bytes = ipAddress.GetAddressBytes();

            var result = new byte[4];
            for (var i = 0; i < 4; i++)
            {
                result[i] = bytes[3 - i];
            }
            return result;
        }

        public override int Parse(string rawData)
        {
            // Null or empty input returns -1 and leaves every field, RawData included, unchanged;
            // any other input returns 0, not the end index.
            if (string.IsNullOrEmpty(rawData))
                return -1;
            RawData = rawData;

            var index = 0;
            // Any nonzero first byte counts as DHCP enabled. Gateway and subnet bytes are stored
            // in the order read, without the reversal GetAddressBytes applies.
            DHCPEnabled = ParseByte(rawData, ref index) != 0;
            for (var i = 0; i < 4; i++)
                Gateway[i] = ParseByte(rawData, ref index);
            for (var i = 0; i < 4; i++)
                SubnetMask[i] = ParseByte(rawData, ref index);
            // Ports are read with the same flag FormatData writes them with, so their byte order
            // survives a round trip.
            TCPServerPort = ParseUInt16(rawData, ref index, false);
            UDPServerPort = ParseUInt16(rawData, ref index, false);
            UDPClientPort = ParseUInt16(rawData, ref index, false);

            return 0;
        }

        public override string FormatData()
        {
            var sb = new StringBuilder();
            sb.Append(FormatByte((byte)(DHCPEnabled ? 0x1 : 0x0)));
            sb.Append(FormatAddress(Gateway));
            sb.Append(FormatAddress(SubnetMask));
            // The IP address is converted from the string property on every call, using the same
            // reversal as the constructor.
            sb.Append(FormatAddress(GetAddressBytes(IPAddress)));
            sb.Append(FormatUInt16(TCPServerPort, false));
            sb.Append(FormatUInt16(UDPServerPort, false));
            sb.Append(FormatUInt16(UDPClientPort, false));
            return sb.ToString();
        }

        public override string ToString()
        {
            return $"\r\nIPAddress: {IPAddress}," +
                   $"\r\nDHCPEnabled: {DHCPEnabled}," +
                   $"\r\nGateway: {Global.FormatIPBytes(Gateway)}," +
                   $"\r\nSubnetMask: {Global.FormatIPBytes(SubnetMask)}," +
                   $"\r\nTCPPort: {TCPServerPort}," +
                   $"\r\nUDPPort: {UDPServerPort}," +
                   $"\r\nUDPClientPort: {UDPClientPort}";
        }

        private string FormatAddress(byte[] address)
        {
            var result = "";
            for (var i = 0; i < 4; i++)
            {
                // Short arrays are padded with zero bytes and longer ones are cut to four, so each
                // address always takes four bytes of output.
                if (address.Length > i)
                    result += FormatByte(address[i]);
                else
                    result += FormatByte(0);
            }
            return result;
        }
    }
}
