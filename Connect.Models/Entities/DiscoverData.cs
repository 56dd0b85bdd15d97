/*
 * Holds the settings of a device discovery dialog: an address range kept both as text and as
 * parsed IPAddress values, the remembered-device options, the chosen network and a list of VLAN
 * networks. Setters raise property change notifications, and some setters update paired fields so
 * that both forms stay in step. Instances round-trip through JSON with a source-generated context;
 * properties marked JsonIgnore stay out of the JSON. Deserialize never throws and returns an
 * instance flagged empty when it fails.
 */
using Connect.Library;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

/// <summary>
/// Dialog Data for DeviceDiscover
/// </summary>
public sealed class DiscoverData : CommonBase
{
    #region Fields

    private string _startAddress;

    private string _endAddress;

    private IPAddress _startIPAddress;

    private IPAddress _endIPAddress;

    private bool _devMode;

    private bool _onlyRememberedDevices;

    private bool _includeRememberedDevices;

    private string _selectedNetwork;

    private List<FoundNetwork> _vlans;

    private string _networkId;

    private bool _hasRememberedDevices;

    /// <summary>
    /// Seeded from the application setting when the instance is built, so RememberDevices and
    /// HasRememberedDevices reflect it before any setter runs.
    /// </summary>
    private bool _rememberDevices = AppSettings.RememberDevices;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Start of Network Range to search
    /// </summary>
    public string StartAddress
    {
        get => _startAddress;

        set
        {
            _startAddress = value;
            // An empty value maps to IPAddress.None, but text that is not a valid address makes
            // IPAddress.Parse throw before the notification is raised.
            _startIPAddress = string.IsNullOrEmpty(value) ? IPAddress.None : IPAddress.Parse(value);
            RaisePropertyChanged("StartAddress");
        }
    }

    /// <summary>
    /// End of Network Range to search
    /// </summary>
    public string EndAddress
    {
        get => _endAddress;

        set
        {
            _endAddress = value;
            _endIPAddress = string.IsNullOrEmpty(value) ? IPAddress.None : IPAddress.Parse(value);
            RaisePropertyChanged("EndAddress");
        }
    }

    /// <summary>
    /// Sets the text form from the address without parsing it again, and raises the StartAddress
    /// notification so bindings on the text refresh.
    /// </summary>
    [JsonIgnore]
    public IPAddress StartIPAddress { get => _startIPAddress; set { _startIPAddress = value; _startAddress = value.ToString(); RaisePropertyChanged("StartAddress"); } }

    [JsonIgnore]
    public IPAddress EndIPAddress { get => _endIPAddress; set { _endIPAddress = value; _endAddress = value.ToString(); RaisePropertyChanged("EndAddress"); } }

    /// <summary>
    /// Include Remembered Devices
    /// </summary>
    public bool IncludeRememberedDevices
    {
        get => _includeRememberedDevices;

        set
        {
            // The equality guard stops the two remembered-device setters from calling each other
            // again once their values agree.
            if (_includeRememberedDevices == value)
            {
                return;
            }

            _includeRememberedDevices = value;
            RaisePropertyChanged(nameof(IncludeRememberedDevices));

            // Turning Include off also turns Only off, because showing only remembered devices
            // requires including them.
            if (!value && _onlyRememberedDevices)
            {
                OnlyRememberedDevices = false;
            }
        }
    }

    public string NetworkId { get => _networkId; set { _networkId = value; RaisePropertyChanged(nameof(NetworkId)); } }

    /// <summary>
    /// Only Show Remembered Devices
    /// </summary>
    public bool OnlyRememberedDevices
    {
        get => _onlyRememberedDevices;

        set
        {
            if (_onlyRememberedDevices == value)
            {
                return;
            }

            _onlyRememberedDevices = value;
            RaisePropertyChanged(nameof(OnlyRememberedDevices));

            // Turning Only on also turns Include on; together with the Include setter this keeps
            // Only true from pairing with Include false.
            if (value && !_includeRememberedDevices)
            {
                IncludeRememberedDevices = true;
            }
        }
    }

    /// <summary>
    /// Network Family Selected
    /// </summary>
    [JsonPropertyName("selectedFamily")]
    public string SelectedNetwork
    {
        get => _selectedNetwork;
        set
        {
            _selectedNetwork = value;
            RaisePropertyChanged(nameof(SelectedNetwork));
        }
    }

    /// <summary>
    /// Discovered Networks on This PC.
    /// </summary>
    public List<FoundNetwork> VLans
    {
        get => _vlans;

        set
        {
            _vlans = value;
            RaisePropertyChanged("VLans");
        }
    }

    [JsonIgnore]
    public bool HasRememberedDevices
    {
        // Reports true only when devices exist and remembering is on, so turning RememberDevices
        // off hides the flag without clearing the stored value.
        get => _hasRememberedDevices && _rememberDevices;

        set
        {
            _hasRememberedDevices = value;
            RaisePropertyChanged("HasRememberedDevices");
        }
    }

    /// <summary>
    /// Remember Devices from Last Discovery
    /// </summary>
    [JsonIgnore]
    public bool RememberDevices
    {
        get => _rememberDevices;

        set
        {
            _rememberDevices = value;
            RaisePropertyChanged("RememberDevices");
            // HasRememberedDevices reads this field, so its notification is raised here as well.
            RaisePropertyChanged("HasRememberedDevices");
        }
    }

    [JsonIgnore]
    public bool DevMode
    {
        get => _devMode;
        set
        {
            _devMode = value;
            RaisePropertyChanged("DevMode");
        }
    }

    #endregion Properties

    public DiscoverData()
    {
        _startAddress = string.Empty;
        _endAddress = string.Empty;
        _startIPAddress = IPAddress.None;
        _endIPAddress = IPAddress.None;
        _includeRememberedDevices = false;
        _onlyRememberedDevices = false;
        _selectedNetwork = string.Empty;
        // The development flag comes from the application setting; it is excluded from JSON and so
        // is not restored by Deserialize.
        _devMode = AppSettings.DevMode;
        _hasRememberedDevices = false;
        _networkId = string.Empty;
        _vlans = [];
    }

    public DiscoverData(bool isEmpty) : this()
    {
        IsEmpty = isEmpty;
    }

    public override string ToString()
    {
        return !IsEmpty ? StartAddress + ":" + EndAddress : "Empty";
    }

    public static DiscoverData Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return new DiscoverData(true);
        }

        try
        {
            // A null result, an invalid JSON string, or an address that the StartAddress or
            // EndAddress setter cannot parse all end in a new instance flagged empty.
            return JsonSerializer.Deserialize(json, Connect.Models.JSONContext.DiscoverDataJsonContext.Default.DiscoverData) ?? new DiscoverData(true);
        }
        catch
        {
            return new DiscoverData(true);
        }
    }

    public static string Serialize(DiscoverData data)
    {
        return JsonSerializer.Serialize(data, Connect.Models.JSONContext.DiscoverDataJsonContext.Default.DiscoverData);
    }

    public void PopulateVlans(List<FoundNetwork> networks)
    {
        // Keeps only the networks marked as VLANs, copies them into a new list and raises the
        // VLans notification through the setter.
        VLans = [.. networks.Where(f => f.IsVlan)];
    }
}
