/*
 * Backs the device discovery settings screen: which network or VLAN to scan, its address range,
 * and how remembered devices are used. GetAsync loads saved discovery data, fills the list of
 * network names and the bound properties, and then clears _isLoading. Until that happens, changing
 * SelectedNetworkName does not copy the network's range into StartAddress and EndAddress. The
 * network list, VLAN flags and the current selection live in the repository's AvailableNetworks
 * object, which this class reads and writes directly rather than copying. SaveAsync builds a
 * DiscoverData from the current values and saves it, while UpdateVLANAsync writes edits made in
 * EditNetwork back to the repository's network and saves.
 */
using System.Collections.ObjectModel;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DiscoverViewModel : ViewModelBase
{
    private ILogger<DiscoverViewModel> _logger;
    protected readonly IDeviceRepository _repo;
    /// <summary>
    /// Starts true and is cleared only at the end of GetAsync, and it is cleared even when loading
    /// throws.
    /// </summary>
    protected bool _isLoading = true;
    private FoundNetwork _editNetwork = new();
    private ObservableCollection<string> _displayList = new();
    private string _startAddress = string.Empty;
    private string _endAddress = string.Empty;
    private bool _rememberDevices;
    private bool _includeRememberedDevices = true;
    private bool _onlyRememberedDevices;
    private bool _hasRememberedDevices;
    private string _networkId = string.Empty;
    private string _selectedNetworkName = string.Empty;

    public DiscoverViewModel(ILogger<DiscoverViewModel> logger, IDeviceRepository repo) : base(logger)
    {
        _logger = logger;
        _repo = repo;
    }

    #region Properties

    public string NetworkId
    {
        get => _networkId;
        set
        {
            _networkId = value;
            RaisePropertyChanged("NetworkId");
        }
    }

    public string StartAddress
    {
        get => _startAddress;
        set
        {
            _startAddress = value;
            RaisePropertyChanged("StartAddress");
        }
    }

    public string EndAddress
    {
        get => _endAddress;
        set
        {
            _endAddress = value;
            RaisePropertyChanged("EndAddress");
        }
    }

    public bool RememberDevices
    {
        get => _rememberDevices;
        set
        {
            _rememberDevices = value;
            RaisePropertyChanged("RememberDevices");
        }
    }

    public bool IncludeRememberedDevices
    {
        get => _includeRememberedDevices;
        set
        {
            _includeRememberedDevices = value;
            RaisePropertyChanged("IncludeRememberedDevices");
        }
    }

    public bool OnlyRememberedDevices
    {
        get => _onlyRememberedDevices;
        set
        {
            _onlyRememberedDevices = value;
            RaisePropertyChanged("OnlyRememberedDevices");
        }
    }

    public bool HasRememberedDevices
    {
        get => _hasRememberedDevices;
        set
        {
            _hasRememberedDevices = value;
            RaisePropertyChanged("HasRememberedDevices");
        }
    }

    /// <summary>
    /// The value always comes from AppSettings. The setter ignores its argument and only raises a
    /// notification so the view reads the value again; HasVLANs and VLANSelected work the same way.
    /// </summary>
    public bool DevMode
    {
        get => AppSettings.DevMode;
        set => RaisePropertyChanged("DevMode");
    }

    public ObservableCollection<string> DisplayList
    {
        get => _displayList;
        set
        {
            _displayList = value;
            RaisePropertyChanged("DisplayList");
        }
    }

    /// <summary>
    /// Returns the repository's own collection, so the view sees every change the repository makes
    /// to it.
    /// </summary>
    public ObservableCollection<FoundNetwork> AvailableNetworks
    {
        get { return _repo.AvailableNetworks.Networks; }
    }

    public FoundNetwork EditNetwork
    {
        get => _editNetwork;
        set
        {
            _editNetwork = value;
            RaisePropertyChanged("EditNetwork");
        }
    }

    public string SelectedNetworkName
    {
        get => _selectedNetworkName;
        set
        {
            // The comparison ignores case, so changing "Home" to "home" does nothing: the stored
            // casing stays and no notification is raised.
            if (string.Equals(_selectedNetworkName, value, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _selectedNetworkName = value;

            // After loading, a new selection is passed to the repository and that network's range
            // overwrites StartAddress and EndAddress. During loading, the saved addresses assigned
            // by GetAsync are kept instead.
            if (!_isLoading)
            {
                _repo.AvailableNetworks.SelectedName = value;
                var net = _repo.AvailableNetworks.SelectedNetwork;
                StartAddress = net.StartAddress;
                EndAddress = net.EndAddress;
            }

            RaisePropertyChanged("SelectedNetworkName");
            // VLANSelected is read from the repository's selection, so it can change whenever the
            // name changes.
            RaisePropertyChanged("VLANSelected");
        }
    }

    public bool HasVLANs
    {
        get => _repo.AvailableNetworks.HasVLANs;
        set
        {
            RaisePropertyChanged("HasVLANs");
        }
    }

    public bool VLANSelected
    {
        get => _repo.AvailableNetworks.VLANSelected;
        set
        {
            RaisePropertyChanged("VLANSelected");
        }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Only logs and calls the base class; both branches are empty.
    /// </summary>
    public override void Init(bool setObjects)
    {
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
        base.Init(setObjects);
        if (setObjects)
        {
        }
        else if (!_disposed)
        {
        }
    }

    public virtual async Task GetAsync()
    {
        const string currentMethod = nameof(GetAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            // The remembered-device count is taken first because its result is passed to
            // GetDiscoverDataAsync.
            HasRememberedDevices = _repo.GetRememberedDeviceCount() > 0;
            var data = await _repo.GetDiscoverDataAsync(HasRememberedDevices);

            // The names are loaded before the selection is set, so the selected name is already in
            // the list when the binding updates.
            BuildDisplayList();
            // Because _isLoading is still true, this neither changes the repository's selection
            // nor replaces the addresses; those come from data on the next lines.
            SelectedNetworkName = data.SelectedNetwork;
            NetworkId = data.NetworkId;
            StartAddress = data.StartAddress;
            EndAddress = data.EndAddress;
            RememberDevices = AppSettings.RememberDevices;
            OnlyRememberedDevices = data.OnlyRememberedDevices;
            IncludeRememberedDevices = data.IncludeRememberedDevices;
            // Raised explicitly because the setter returns without notifying when the loaded name
            // matches the current one, ignoring case.
            RaisePropertyChanged("SelectedNetworkName");
            RaisePropertyChanged("HasVLANs");
            RaisePropertyChanged("VLANSelected");
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
        }

        // Runs after the try/catch, so the screen reacts to selection changes even when loading
        // failed.
        _isLoading = false;
    }

    public async Task GetNetworkAsync(string? id)
    {
        const string currentMethod = nameof(GetNetworkAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, id);

        try
        {
            // The network from the repository is stored in the field directly; if the lookup
            // throws, a FoundNetwork constructed with true is used instead.
            _editNetwork = _repo.AvailableNetworks.GetById(id);
            RaisePropertyChanged("EditNetwork");
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            _editNetwork = new(true);
            RaisePropertyChanged("EditNetwork");
        }
    }

    public async Task<bool> SaveAsync()
    {
        return await _repo.SaveDiscoverDataAsync(BuildDiscoverData());
    }

    protected void BuildDisplayList()
    {
        // The existing instance is cleared and refilled rather than replaced, so views bound to it
        // see the change without a new collection.
        _displayList.Clear();
        _displayList.AddRange(_repo.AvailableNetworks.DisplayList);
        RaisePropertyChanged("DisplayList");
    }

    protected async Task UpdateVLANAsync()
    {
        // The null-forgiving operator assumes the Id from EditNetwork is still present in the
        // repository. Name and range are copied into that stored network object, so the
        // repository's copy changes before anything is saved.
        var net = _repo.AvailableNetworks.GetById(_editNetwork.Id)!;
        net.Name = _editNetwork.Name;
        net.StartAddress = _editNetwork.StartAddress;
        net.EndAddress = _editNetwork.EndAddress;

        var data = await _repo.GetDiscoverDataSimpleAsync();
        // The selection is set to the network's new name, so a renamed VLAN stays selected in the
        // saved data.
        data.SelectedNetwork = net.Name;
        data.PopulateVlans(_repo.AvailableNetworks.VLans);
        await _repo.SaveDiscoverDataAsync(data);
    }

    /// <summary>
    /// Values are taken from the backing fields, while VLANs always come from the repository's
    /// current list.
    /// </summary>
    protected DiscoverData BuildDiscoverData()
    {
        var data = new DiscoverData
        {
            SelectedNetwork = SelectedNetworkName,
            NetworkId = _networkId,
            StartAddress = _startAddress,
            EndAddress = _endAddress,
            RememberDevices = _rememberDevices,
            IncludeRememberedDevices = _includeRememberedDevices,
            OnlyRememberedDevices = _onlyRememberedDevices
        };
        data.PopulateVlans(_repo.AvailableNetworks.VLans);
        return data;
    }

    /// <summary>
    /// Bypasses the SelectedNetworkName setter, so there is no case-insensitive check, no
    /// repository update and no address copying.
    /// </summary>
    protected void SetSelectedNetworkName(string name)
    {
        _selectedNetworkName = name;
        RaisePropertyChanged("SelectedNetworkName");
        RaisePropertyChanged("VLANSelected");
    }

    #endregion
}
