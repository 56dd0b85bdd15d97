/*
 * Network settings message answered with NET. It converts between a device's encoded network data,
 * a NetworkInformation entity and plain properties. Parse reads the DHCP flag, gateway, subnet
 * mask and three ports in that order. FormatData writes the same fields plus the IP address,
 * placed between the subnet mask and the ports. IPAddress is kept as text and turned into bytes
 * only while formatting, through GetAddressBytes, which reverses the byte order.
 */
using System;
using System.Text;
using Connect.Models.Entities;
using Connect.Library;

namespace Connect.Models.TCP;

public sealed class CmdNetworkInfo : DataParser
{
    public override string ResponseCommand => "NET";
    public bool DHCPEnabled { get; set; }
    public byte[] Gateway { get; set; }
    public byte[] SubnetMask { get; set; }
    public ushort TCPServerPort { get; set; }
    public ushort UDPServerPort { get; set; }
    public ushort UDPClientPort { get; set; }
    public string IPAddress { get; set; }
    /// <summary>
    /// Keeps the last non-empty string passed to Parse.
    /// </summary>
    public string RawData { get; set; }

    public CmdNetworkInfo()
    {
        IPAddress = string.Empty;
        DHCPEnabled = false;
        TCPServerPort = 0;
        UDPServerPort = 0;
        UDPClientPort = 0;
        Gateway = new byte[4];
        SubnetMask = new byte[4];
        RawData = string.Empty;
    }

    public CmdNetworkInfo(string rawData) : this() // Calling this() calls the parameterless constructor
    {
        Parse(rawData);
    }

    public CmdNetworkInfo(NetworkInformation network) : this()
    {
        IPAddress = network.IPAddress;
        DHCPEnabled = network.IsDHCPEnabled;
        // Text that cannot be parsed gives an empty array here, and FormatAddress later pads it to
        // four zero bytes.
        Gateway = GetAddressBytes(network.Gateway);
        SubnetMask = GetAddressBytes(network.SubnetMask);
        TCPServerPort = network.TCPPort;
        UDPServerPort = network.UDPPort;
        UDPClientPort = network.UDPClient;
    }

    private static byte[] GetAddressBytes(string address)
    {
        if (!System.Net.IPAddress.TryParse(address, out System.Net.IPAddress tempIP))
            return Array.Empty<byte>();

        byte[] tempArray = tempIP.GetAddressBytes();
        byte[] address_bytes = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            address_bytes[i] = tempArray[3 - i];
        }
        return address_bytes;
    }

    public override int Parse(string rawData)   // Overriding the Parse method from DataParser.cs
    {
        // Null or empty input changes nothing and returns -1; any other input returns 0 rather
        // than the end position.
        if (string.IsNullOrEmpty(rawData))
        {
            return -1;
        }
        else
        {
            RawData = rawData;
        }
        int fp = 0;
        DHCPEnabled = DataParser.ParseByte(rawData, ref fp) != 0;
        // Fills the existing arrays in place, one byte at a time, in the order the bytes arrive.
        for (int i = 0; i < 4; i++) { Gateway[i] = DataParser.ParseByte(rawData, ref fp); }
        for (int i = 0; i < 4; i++) { SubnetMask[i] = DataParser.ParseByte(rawData, ref fp); }
        // Ports are read with the same false argument that FormatData passes when it writes them,
        // so parsing and formatting stay symmetrical.
        TCPServerPort = DataParser.ParseUInt16(rawData, ref fp, false);
        UDPServerPort = DataParser.ParseUInt16(rawData, ref fp, false);
        UDPClientPort = DataParser.ParseUInt16(rawData, ref fp, false);
        return 0;
    }

    public override string FormatData()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(DataParser.FormatByte(DHCPEnabled ? (byte)1 : (byte)0));
        stringBuilder.Append(FormatAddress(Gateway));
        stringBuilder.Append(FormatAddress(SubnetMask));
        // The IP address text is reversed by GetAddressBytes; an unparsable address is written as
        // four zero bytes.
        stringBuilder.Append(FormatAddress(GetAddressBytes(IPAddress)));
        stringBuilder.Append(DataParser.FormatUInt16(TCPServerPort, false));
        stringBuilder.Append(DataParser.FormatUInt16(UDPServerPort, false));
        stringBuilder.Append(DataParser.FormatUInt16(UDPClientPort, false));
        return stringBuilder.ToString();
    }

    public override string ToString()
    {
        return $"\r\nIPAddress: {IPAddress},\r\nDHCPEnabled: {DHCPEnabled},\r\nGateway: {Global.FormatIPBytes(Gateway)},\r\nSubnetMask: {Global.FormatIPBytes(SubnetMask)},\r\nTCPPort: {TCPServerPort},\r\nUDPPort: {UDPServerPort},\r\nUDPClientPort: {UDPClientPort}";
    }

    /// <summary>
    /// Always emits exactly four bytes: shorter arrays are padded with zeros and any extra bytes
    /// are ignored, so an empty array gives four FormatByte(0) values.
    /// </summary>
    private string FormatAddress(byte[] address)
    {
        string ret = "";
        for (int i = 0; i < 4; i++)
        {
            if (address.Length > i) ret += DataParser.FormatByte(address[i]);
            else ret += DataParser.FormatByte(0);
        }
        return ret;
    }
}
