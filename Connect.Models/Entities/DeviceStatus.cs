using Connect.Library;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

/// <summary>
/// Status Structure Returned by Device
/// </summary>
public sealed class DeviceStatus : CommonBase
{
    #region Fields

    private bool _disabled;

    private bool _usingPrimary;

    private int _retryCount;

    private long _obTimer;

    private long _currentTick;

    private int _obState;

    private int _obSocket;

    private int _obTargetState;

    private string _hostIp;

    private int _hostPort;

    private string _dnsServer;

    private int _retryInterval;

    private bool _parserConnected;

    private int _zensaVexion;

    private bool _isZensaVexed;

    private string _obStateDesc;

    private string _obTargetStateDesc;

    private string _firmwareVersion;

    private bool _isPlus;

    private bool _useTargetState;

    private DateTime _lastCheckDate;

    #endregion Fields

    #region Properties

    /// <summary>
    /// Using the Primary or Secondary Host IP Address
    /// </summary>
    public bool UsingPrimary { get => _usingPrimary; set { _usingPrimary = value; RaisePropertyChanged("UsingPrimary"); } }

    /// <summary>
    /// The Retry Count
    /// </summary>
    public int RetryCount { get => _retryCount; set { _retryCount = value; RaisePropertyChanged("RetryCount"); } }

    /// <summary>
    /// Outbound Connection Timer
    /// </summary>
    public long OutboundConnectionTimer { get => _obTimer; set { _obTimer = value; RaisePropertyChanged("OutboundConnectionTimer"); } }

    /// <summary>
    /// Current Device Timer
    /// </summary>
    public long CurrentTick { get => _currentTick; set { _currentTick = value; RaisePropertyChanged("CurrentTick"); } }

    /// <summary>
    /// Outbound State
    /// </summary>
    public string OutboundState { get => _obStateDesc; set { _obStateDesc = value; RaisePropertyChanged("OutboundState"); } }

    public string TargetOutboundState { get => _obTargetStateDesc; set { _obTargetStateDesc = value; RaisePropertyChanged("TargetOutboundState"); } }

    /// <summary>
    /// Outbound SocketId
    /// </summary>
    public int OutboundSocketId { get => _obSocket; set { _obSocket = value; RaisePropertyChanged("OutboundSocketId"); } }

    /// <summary>
    /// Host IP Address from Device
    /// </summary>
    public string HostIP { get => _hostIp; set { _hostIp = value; RaisePropertyChanged("HostIP"); } }

    /// <summary>
    /// Host Port from Device
    /// </summary>
    public int HostPort { get => _hostPort; set { _hostPort = value; RaisePropertyChanged("HostPort"); } }

    /// <summary>
    /// DNS Server from Device
    /// </summary>
    public string DNSServer { get => _dnsServer; set { _dnsServer = value; RaisePropertyChanged("DNSServer"); } }

    /// <summary>
    /// Retry Interval from Device
    /// </summary>
    public int RetryInterval { get => _retryInterval; set { _retryInterval = value; RaisePropertyChanged("RetryInterval"); } }

    /// <summary>
    /// Parser Connected In Device
    /// </summary>
    public bool ParserConnected { get => _parserConnected; set { _parserConnected = value; RaisePropertyChanged("ParserConnected"); } }

    /// <summary>
    /// The last time the Host IP Address was checked.
    /// </summary>
    [JsonIgnore]
    public DateTime LastCheckedDate { get => _lastCheckDate; set { _lastCheckDate = value; RaisePropertyChanged("LastCheckedDate"); } }

    /// <summary>
    /// Device PinPoint Mode: INACTIVE, READY, or CONNECTED
    /// </summary>
    public int ZensaVexion { get => _zensaVexion; set { _zensaVexion = value; RaisePropertyChanged("ZensaVexion"); } }

    /// <summary>
    /// Disabled by CommandCenter.
    /// </summary>
    public bool Disabled { get => _disabled; set { _disabled = value; RaisePropertyChanged("Disabled"); } }

    /// <summary>
    /// GARBENIA Connected to Device
    /// </summary>
    public bool IsZensaVexed { get => _isZensaVexed; set { _isZensaVexed = value; RaisePropertyChanged("IsZensaVexed"); } }

    #endregion Properties

    #region CTOR

    /// <summary>
    /// _obTargetState is -1 until a Plus load sets it. _isPlus starts true, so a status that was
    /// never loaded is treated as Plus and its Disabled row is hidden.
    /// </summary>
    public DeviceStatus()
    {
        _disabled = false;
        _usingPrimary = false;
        _retryCount = 0;
        _obTimer = 0;
        _currentTick = 0;
        _obState = 0;
        _obSocket = 0;
        _obTargetState = -1;
        _hostIp = string.Empty;
        _hostPort = 0;
        _dnsServer = string.Empty;
        _retryInterval = 0;
        _parserConnected = false;
        _zensaVexion = 0;
        _isZensaVexed = false;
        _obStateDesc = string.Empty;
        _obTargetStateDesc = string.Empty;
        _firmwareVersion = string.Empty;
        _isPlus = true;
        _useTargetState = false;
    }

    public DeviceStatus(bool isEmpty) : this()
    {
        IsEmpty = isEmpty;
    }

    /// <summary>
    /// CTOR with Data - Auto Detect 32 or Plus
    /// </summary>
    public DeviceStatus(IDeviceStatus data, string firmwareVersion) : this()
    {
        // Stored before Load so a Plus payload without a firmware version can fall back to this
        // value.
        _firmwareVersion = firmwareVersion;
        Load(data);
    }

    /// <summary>
    /// Auto-detect 32 or Plus and load the data into this structure.
    /// </summary>
    public void Load(IDeviceStatus data)
    {
        // On empty data everything else keeps its previous value and LastCheckedDate is not
        // refreshed.
        if (data.IsEmpty)
        {
            IsEmpty = true;
            return;
        }

        // Must be cleared before the type-specific load, because ConnectedState returns false
        // while IsEmpty is true.
        IsEmpty = false;

        // Any other IDeviceStatus type matches no case, yet LastCheckedDate is still stamped and
        // IsEmpty cleared.
        switch (data)
        {
            case DeviceStatus32 status32:
                Load(status32);
                break;

            case DeviceStatusPlus statusPlus:
                Load(statusPlus);
                break;
        }

        LastCheckedDate = DateTime.Now;
        // Raised again even when the value did not change.
        RaisePropertyChanged("IsZensaVexed");
        IsEmpty = false;
    }

    /// <summary>
    /// Load 32 data with ParserConnected
    /// </summary>
    private void Load(DeviceStatus32 data)
    {
        // Set first, because ConnectedState at the end of this load branches on it.
        _isPlus = false;
        // The device sends flags as integers; only exactly 1 counts as true.
        Disabled = data.Disabled == 1;
        UsingPrimary = data.UsingPrimary == 1;
        RetryCount = data.RetryCount;
        OutboundConnectionTimer = data.ObTimer;
        CurrentTick = data.CurrentTick;
        _obState = data.ObState;
        OutboundSocketId = data.ObSocket;
        HostIP = data.HostIp.ToString();
        HostPort = data.HostPort;
        DNSServer = data.DnsServer.ToString();
        RetryInterval = data.RetryInterval;
        ParserConnected = data.ParserConnected == 1;

        // 32/16 never use target state - always false
        _useTargetState = false;

        // An undefined number has no member name, so ToString yields its digits, and those digits
        // are passed to GetStringFromName.
        OutboundTCPState32 state = (OutboundTCPState32)_obState;
        OutboundState = DisplayStrings.GetStringFromName(state.ToString());
        TargetOutboundState = DisplayStrings.NotAvailable;
        // Must run last, after HostIP, _obState and _isPlus are set.
        IsZensaVexed = ConnectedState();
    }

    /// <summary>
    /// Load Plus data without ParserConnected
    /// </summary>
    private void Load(DeviceStatusPlus data)
    {
        _isPlus = true;
        UsingPrimary = data.UsingPrimary == 1;
        RetryCount = data.RetryCount;
        OutboundConnectionTimer = data.ObTimer;
        CurrentTick = data.CurrentTick;
        _obState = data.ObState;
        // Stored whatever the firmware version; it is only read when _useTargetState is true.
        _obTargetState = data.TargetState;
        OutboundSocketId = data.ObSocket;
        HostIP = data.HostIp.ToString();
        HostPort = data.HostPort;
        DNSServer = data.DnsServer.ToString();
        RetryInterval = data.RetryInterval;
        // Plus carries no parser flag; forcing false clears any value left from an earlier 32
        // load.
        ParserConnected = false;
        // The payload version wins when non-empty. Otherwise the constructor's or an earlier
        // version is kept, and null becomes empty.
        _firmwareVersion = string.IsNullOrEmpty(data.FirmwareVersion) ? (_firmwareVersion ?? string.Empty) : data.FirmwareVersion;

        // Check if firmware version supports target state
        _useTargetState = VersionHelper.IsVersionGreaterThanOrEqualTo(_firmwareVersion, "1.1.0");

        OutboundTCPStatePlus state = (OutboundTCPStatePlus)_obState;
        OutboundState = DisplayStrings.GetStringFromName(state.ToString());

        if (_useTargetState)
        {
            // Use target state for strategy detection
            OutboundTargetState targetState = (OutboundTargetState)data.TargetState;
            TargetOutboundState = DisplayStrings.GetStringFromName(targetState.ToString());
        }
        else
        {
            // Old firmware - target state not supported
            TargetOutboundState = DisplayStrings.NotAvailable;
        }

        // Must run last, after HostIP, the states and _useTargetState are set.
        IsZensaVexed = ConnectedState();
    }

    #endregion CTOR

    #region Methods

    /// <summary>
    /// Return True if the Host IP is connected.
    /// </summary>
    private bool ConnectedState()
    {
        // With no host IP, or while empty, the result is false whatever the state.
        if (string.IsNullOrEmpty(HostIP) || IsEmpty)
        {
            return false;
        }

        if (_isPlus)
        {
            // NEW firmware (v1.1.0+)
            if (_useTargetState)
            {
                // Strategy-driven connection state detection using target state
                OutboundTargetState targetState = (OutboundTargetState)_obTargetState;
                // Connecting counts as connected here and in the other two branches.
                return targetState == OutboundTargetState.OB_TARGET_IA_CONNECTING || 
                       targetState == OutboundTargetState.OB_TARGET_IA_CONNECTED;
            }
            else
            {
                // OLD firmware (pre-v1.1.0) - using bit-encoded ob_state
                OutboundTCPStatePlus state = (OutboundTCPStatePlus)_obState;
                return state == OutboundTCPStatePlus.OB_SM_CONNECTING || state == OutboundTCPStatePlus.OB_SM_CONNECTED;
            }
        }
        else
        {
            // NEW32/Old16 firmware (all versions)
            OutboundTCPState32 state = (OutboundTCPState32)_obState;
            // The 32 variant has a third state that counts as connected.
            return state == OutboundTCPState32.OB_SM_CONNECTING || 
                   state == OutboundTCPState32.OB_SM_CONNECTED || 
                   state == OutboundTCPState32.OB_SM_CONNECTIONESTABLISHED;
        }
    }

    /// <summary>
    /// Builds the Status Inspection List
    /// </summary>
    public List<LabelValue> BuildInspectionList(string firmwareVersion)
    {
        // Update version support if Controller passes it.
        if (!string.IsNullOrEmpty(firmwareVersion) && string.IsNullOrEmpty(_firmwareVersion))
        {
            // Fills the version only when none is known yet, so a version taken from a load is
            // never overwritten. TargetOutboundState keeps the text set at load time.
            _firmwareVersion = firmwareVersion;
            _useTargetState = VersionHelper.IsVersionGreaterThanOrEqualTo(firmwareVersion, "1.1.0");
        }

        // Rows are shown in the order they are added.
        List<LabelValue> inspectList = [];

        // Clients
        inspectList.Add(new LabelValue(DisplayStrings.ZensaVexion + DisplayStrings.Colon, IsZensaVexed));

        // The Disabled row appears only for 32 data; a Plus load never sets Disabled.
        if (!_isPlus)
        {
            // Device Disabled
            inspectList.Add(new LabelValue(DisplayStrings.Disabled + DisplayStrings.Colon, Disabled));
        }

        // Time
        inspectList.Add(new LabelValue(DisplayStrings.CurrentTick + DisplayStrings.Colon, CurrentTick));

        // OutBound Connection Time
        inspectList.Add(new LabelValue(DisplayStrings.OBTimer + DisplayStrings.Colon, OutboundConnectionTimer));

        // StateMachine State
        inspectList.Add(new LabelValue(DisplayStrings.OBStatus + DisplayStrings.Colon, OutboundState));

        // Target State (firmware v1.1.0+ only)
        if (_isPlus && _useTargetState)
        {
            inspectList.Add(new LabelValue(DisplayStrings.OBTargetState + DisplayStrings.Colon, TargetOutboundState));
        }

        // SocketId
        inspectList.Add(new LabelValue(DisplayStrings.OBSocketID + DisplayStrings.Colon, OutboundSocketId));

        // Retry Count
        inspectList.Add(new LabelValue(DisplayStrings.RetryCount + DisplayStrings.Colon, RetryCount));

        // Retry Interval
        inspectList.Add(new LabelValue(DisplayStrings.RetryIntervalMS + DisplayStrings.Colon, RetryInterval));

        // Primary IP Address
        inspectList.Add(new LabelValue(DisplayStrings.UsingPrimaryAddr + DisplayStrings.Colon, UsingPrimary));

        // Host IP Address
        inspectList.Add(new LabelValue(DisplayStrings.HostIP + DisplayStrings.Colon, HostIP));

        // Port
        inspectList.Add(new LabelValue(DisplayStrings.HostPort + DisplayStrings.Colon, HostPort));

        // Dns Address
        inspectList.Add(new LabelValue(DisplayStrings.DNSServer + DisplayStrings.Colon, DNSServer));

        // Parser Connection
        inspectList.Add(new LabelValue(DisplayStrings.ParserConnected + DisplayStrings.Colon, ParserConnected));

        // Last Time Host IP Address verified by test thread.
        inspectList.Add(new LabelValue(DisplayStrings.LastCheckedDate + DisplayStrings.Colon, LastCheckedDate));

        return inspectList;
    }
    #endregion Methods
}
