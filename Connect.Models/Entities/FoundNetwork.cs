/*
 * Models an address range found on the network, with a name, a VLAN flag, an external flag and a
 * flag for whether a gateway is present. Each end of the range is held both as text and as an
 * IPAddress. The setters on either form update the other and notify listeners of the derived Range
 * string. Constructors build a range from text, from IPAddress values, or from an interface
 * address and its subnet mask. GetIPAddresses first normalizes the range through ValidateRange,
 * which can rewrite the end address or swap the two ends. It then counts through the range as
 * unsigned integers to list every address.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json.Serialization;
using Connect.Library;

namespace Connect.Models.Entities;

public sealed class FoundNetwork : CommonBase
{
    private string  _id;
    private string  _name;
    private string  _startAddress;
    private string  _endAddress;
    private IPAddress _startIPAddress;
    private IPAddress _endIPAddress;
    private bool    _hasActiveGateway;
    private bool    _isVlan;
    private bool    _isExternal;

    public string Id { get { return _id; } set { _id = value; RaisePropertyChanged(nameof(Id)); } }
    public string Name { get { return _name; } set { _name = value; RaisePropertyChanged(nameof(Name)); RaisePropertyChanged(nameof(DisplayName)); } }

    [JsonIgnore]
    public string DisplayName { get { return _name + (HasActiveGateway ? " *" : ""); } set { RaisePropertyChanged(nameof(DisplayName)); } }

    [JsonIgnore]
    public bool HasActiveGateway { get { return _hasActiveGateway; } set { _hasActiveGateway = value; RaisePropertyChanged(nameof(HasActiveGateway)); } }

    public bool IsVlan { get { return _isVlan; } set { _isVlan = value; RaisePropertyChanged(nameof(IsVlan)); } }
    public bool IsExternal { get { return _isExternal; } set { _isExternal = value; RaisePropertyChanged(nameof(IsExternal)); } }
    public string StartAddress
    {
        get { return _startAddress; }
        set
        {
            _startAddress = value;
            // Empty text maps to IPAddress.None. Non-empty text that IPAddress.Parse cannot read
            // throws a FormatException.
            _startIPAddress = string.IsNullOrEmpty(value) ? IPAddress.None : IPAddress.Parse(value);
            RaisePropertyChanged(nameof(StartAddress));
            RaisePropertyChanged(nameof(Range));
        }
    }
    public string EndAddress
    {
        get { return _endAddress; }
        set
        {
            _endAddress = value;
            _endIPAddress = string.IsNullOrEmpty(value) ? IPAddress.None : IPAddress.Parse(value);
            RaisePropertyChanged(nameof(EndAddress));
            RaisePropertyChanged(nameof(Range));
        }
    }
    [JsonIgnore]
    public IPAddress StartIPAddress
    {
        get { return _startIPAddress; }
        set
        {
            _startIPAddress = value;
            // Keeps the text form in step with the address. The notification is raised under the
            // StartAddress name, since that is the bound form.
            _startAddress = value.ToString();
            RaisePropertyChanged(nameof(StartAddress));
            RaisePropertyChanged(nameof(Range));
        }
    }
    [JsonIgnore]
    public IPAddress EndIPAddress
    {
        get { return _endIPAddress; }
        set
        {
            _endIPAddress = value;
            _endAddress = value.ToString();
            RaisePropertyChanged(nameof(EndAddress));
            RaisePropertyChanged(nameof(Range));
        }
    }
    [JsonIgnore]
    public string Range { get { return GetRange(); } set { RaisePropertyChanged(nameof(Range)); } }

    public FoundNetwork() : base()
    {
        _id         = Guid.NewGuid().ToString();
        _name       = string.Empty;
        _startAddress = string.Empty;
        _startIPAddress = IPAddress.None;
        _endAddress = string.Empty;
        _endIPAddress = IPAddress.None;
        _hasActiveGateway = false;
        _isVlan     = false;
        _isExternal = false;
    }
    public FoundNetwork(bool isEmpty) : this()
    {
        IsEmpty         = isEmpty;
        // Written to the field directly, so no Name or DisplayName notification is raised.
        _name           = "UNKNOWN";
    }
    public FoundNetwork(string startAddress, string endAddress) : this()
    {
        StartAddress    = startAddress;
        EndAddress      = endAddress;
    }
    public FoundNetwork(string name, IPAddress startAddress, IPAddress endAddress) : this(startAddress.ToString(), endAddress.ToString())
    {
        Name            = name;
    }
    public FoundNetwork(string id, string name, IPAddress ip, IPAddress mask, IPInterfaceProperties ipProperties) : this()
    {
        Id              = id;
        byte[] ipBytes  = ip.GetAddressBytes();
        byte[] maskBytes = mask.GetAddressBytes();
        byte[] startBytes = new byte[ipBytes.Length];
        byte[] endBytes = new byte[ipBytes.Length];

        for(int i = 0; i < ipBytes.Length; i++)
        {
            startBytes[i]   = (byte)(ipBytes[i] & maskBytes[i]);
            endBytes[i]     = (byte)(ipBytes[i] | (~maskBytes[i]));
        }

        Name            = name;
        StartIPAddress  = new IPAddress(startBytes);
        EndIPAddress    = new IPAddress(endBytes);

        // Only an IPv4 gateway counts; IPv6 gateway entries do not set the flag.
        if(ipProperties.GatewayAddresses.Any(g => g.Address.AddressFamily == AddressFamily.InterNetwork))
            HasActiveGateway = true;

        IsEmpty         = false;
    }

    public List<string> GetIPAddresses()
    {
        // Returns an empty list when the start address does not parse. This call can change
        // EndAddress, or swap the two ends, on this object.
        if (!ValidateRange()) { return new List<string>(); }

        uint start      = ToUInt32(StartAddress);
        uint end        = ToUInt32(EndAddress);

        // The limit is on end minus start. A /16 range has a difference of 65535, so it passes and
        // yields 65536 addresses.
        if(end - start > 65536) { throw new InvalidOperationException($"IP range too large: {end - start + 1} addresses"); }

        var ips = new List<string>();
        for (uint ip = start; ip <= end; ip++)
        {
            ips.Add(UInt32ToIPAddress(ip));
        }
        return ips;
    }

    private static string UInt32ToIPAddress(uint ipUInt)
    {
        byte[] ipBytes = BitConverter.GetBytes(ipUInt);
        // BitConverter uses host byte order, so on little-endian machines the bytes are reversed
        // to the network order that IPAddress expects. ToUInt32 does the reverse.
        if (BitConverter.IsLittleEndian) { Array.Reverse(ipBytes); }

        return new IPAddress(ipBytes).ToString();
    }

    private static uint ToUInt32(string ipAddress)
    {
        byte[] ipBytes = IPAddress.Parse(ipAddress).GetAddressBytes();
        if (BitConverter.IsLittleEndian) { Array.Reverse(ipBytes); }
        return BitConverter.ToUInt32(ipBytes, 0);
    }

    public bool IsInRange(IPAddress checkAddress)
    {
        if (checkAddress == null) return false;
        // Both ends are inclusive, so the start and end addresses themselves count as in range.
        return checkAddress.CompareTo(_startIPAddress) >= 0 && checkAddress.CompareTo(_endIPAddress) <= 0;
    }

    public bool IsInRange(string checkAddress)
    {
        if(string.IsNullOrEmpty(checkAddress)) { return false; }

        // Text that does not parse returns false instead of throwing.
        return IPAddress.TryParse(checkAddress, out IPAddress? ipCheck) && IsInRange(ipCheck);
    }

    public override string ToString() { return _name; }

    public static int ToInt32(string ipAddress)
    {
        int ip = 0;
        byte[] bytes = IPAddress.Parse(ipAddress).GetAddressBytes();
        for (int i = 3; i >= 0; --i)
        {
            ip <<= 8;
            ip += bytes[i];
        }
        return ip;
    }
    public static string GetRange(string startAddress, string endAddress)
    {
        string range = string.Empty;
        if(string.IsNullOrEmpty(startAddress) || string.IsNullOrEmpty(endAddress)) { return range; }
        // When both ends are equal, the range is shown as a single address. Otherwise it is shown
        // as "start - end"; if either end is empty, the result is empty.
        if(string.Equals(startAddress, endAddress, StringComparison.OrdinalIgnoreCase)) { return startAddress; }

        return startAddress + " - " + endAddress;
    }
    public static bool IsPrivateIP(IPAddress address)
    {
        // Only the first two bytes are read, so the address must have at least two bytes.
        byte[] bytes = address.GetAddressBytes();

        // 192.168.x.x
        if (bytes[0] == 192 && bytes[1] == 168) { return true; }

        // 10.x.x.x
        if (bytes[0] == 10) { return true; }

        // 172.16.x.x - 172.31.x.x
        if (bytes[0] == 172 && bytes[1] >= 16 && bytes[1] <= 31) { return true; }

        return false;
    }
    private string GetRange()
    {
        return GetRange(StartAddress, EndAddress);
    }

    private bool ValidateRange()
    {
        // Only an unparsable start address makes the range invalid. Every other problem is
        // repaired in place.
        if(!IPAddress.TryParse(StartAddress, out IPAddress? start)) { return false; }

        // if the end address is empty or not valid, use the start address
        if(string.IsNullOrEmpty(EndAddress)) { EndAddress = StartAddress; }
        // Assigning through the EndAddress setter also refreshes the stored end IPAddress, which
        // the comparison below reads.
        if(!IPAddress.TryParse(EndAddress, out start)) { EndAddress = StartAddress; }

        // swap start and end if start is greater than end
        if (StartIPAddress.CompareTo(EndIPAddress) > 0)
        {
            // Both ends are held in temporaries before either is reassigned, because each setter
            // overwrites the field the other assignment would read.
            IPAddress tempIP = StartIPAddress;
            IPAddress tempEndIP = EndIPAddress;
            EndIPAddress = tempIP;
            StartIPAddress = tempEndIP;
        }
        return true;
    }
}
