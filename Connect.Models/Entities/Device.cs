/*
 * Holds the observable state of one device and records every meaningful change. Most setters
 * compare the new value with the old one (strings case-insensitively) and, only when it differs,
 * pass the property name and new value to the inherited Add before storing it and raising change
 * notifications. Some setters also update related state: the serial number can set the device
 * type, the device type sets the firmware check, connection type and icon, and the progress flag
 * picks the overlay icon. A device is built empty, restored from a RememberedDevice, or refreshed
 * from another Device with UpdateFrom. The Build*List methods read the logged entries back by
 * category in time order.
 */
using Connect.Library;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Connect.Models.Entities ;

public sealed class Device  : DataList
   {
   #region Fields

   /// <summary>
   /// Starts as a fresh GUID, but the RememberedDevice constructor and UpdateFrom overwrite it with
   /// the stored or source identifier.
   /// </summary>
   private string _id;
   private int _deviceId;
   private string _firmwareVersion;
   private string _ipAddress;
   private string _deviceImage;
   private string _overlayImage;
   private string _macAddress;
   private string _notes;
   private string _serialNumber;
   private bool _isPlus;
   private bool _isManaged;
   private string _password;
   private string _buildTime;
   private string _networkId;
   private double _progressPercent;
   /// <summary>
   /// The IsPlus setter writes through to this object, so it must be non-null before IsPlus is
   /// assigned.
   /// </summary>
   private HostedConfig _hostedConfig;
   private NetworkInformation _network;
   private InputOutputList _inputsOutputs;
   private EventList _eventList;
   private PointEngine _pointEngine;
   private DeviceStatus _deviceStatus;
   private Gizmo _gizmo;
   private string _statusText;
   private bool _firmwareCurrent;
   private DateTime _lastDiscoveredDate;
   private bool _inProgress;
   private bool _tcpCommandsFailing;
   private bool _restCommandsFailing;
   private bool _missingFWVersion;
   private bool _inErrorState;
   private bool _pingResult;
   private bool _serialNumberPassword;
   private bool _hostedMode;
   private bool _unauthorized;
   private bool _hasPoints;
   /// <summary>
   /// When false for a non-Plus device with an unknown MAC, the list-page properties show
   /// "UNKNOWN*" instead of the raw values.
   /// </summary>
   private bool _queriedARPTable;
   private string _hostname;
   private Connection _connectedToGARBENIA;
   /// <summary>
   /// Holds the individual notes; Notes is always rebuilt from this list, joined with newlines, and
   /// never parsed back into it.
   /// </summary>
   private List<string> _notesList;

   #endregion

   #region Properties

   public string Id => _id;
   public string IPAddress
      {
      get => _ipAddress;

      set
         {
         // Only a real change is logged, so assigning the same address in a different letter case
         // records nothing, although the stored value still takes the new casing.
         if (!string.Equals(_ipAddress, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(IPAddress), value); }

         _ipAddress = value;

         // Keeps a populated NetworkInfo in step with the device address; an empty NetworkInfo is
         // left alone.
         if (!NetworkInfo.IsEmpty)
            { NetworkInfo.IPAddress = value; }

         RaisePropertyChanged(nameof(IPAddress));
         }
      }
   public string MACAddress
      {
      get => _macAddress;

      set
         {
         if (!string.Equals(_macAddress, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(MACAddress), value); }

         _macAddress = value;
         RaisePropertyChanged(nameof(MACAddress));
         // The list-page text depends on the MAC, so its binding is refreshed here as well.
         RaisePropertyChanged(nameof(MACAddress_ListPage));
         }
      }
   public string SerialNumber
      {
      get => _serialNumber;

      set
         {
         if (!string.Equals(_serialNumber, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(SerialNumber), value); }

         // DeviceInfoIdentifier is an inherited member and receives the same serial number.
         _serialNumber = DeviceInfoIdentifier = value;

         // The serial number decides the device type when it parses as an unsigned integer:
         // "5000123" gives IsPlus true, "1234567" gives false, and a non-numeric or empty serial
         // leaves IsPlus unchanged.
         if (!string.IsNullOrEmpty(value) && UInt32.TryParse(value, out var serialNumber))
            { IsPlus = serialNumber >= 5_000_000; }

         RaisePropertyChanged(nameof(SerialNumber));
         RaisePropertyChanged(nameof(SerialNumber_ListPage));
         }
      }
   public bool IsManaged
      {
      get => _isManaged;
      set
         {
         if (_isManaged != value)
            { Add(nameof(IsManaged), value); }

         _isManaged = value;
         RaisePropertyChanged(nameof(IsManaged));
         }
      }
   public int DeviceId
      {
      get => _deviceId;
      set
         {
         if (_deviceId != value)
            { Add(nameof(DeviceId), value); }

         _deviceId = value;
         RaisePropertyChanged(nameof(DeviceId));
         }
      }
   public InputOutputList InputsOutputs
      {
      get => _inputsOutputs;
      set
         {
         _inputsOutputs = value;
         RaisePropertyChanged(nameof(InputsOutputs));
         }
      }
   public string FirmwareVersion
      {
      get => _firmwareVersion;
      set
         {
         if (!string.Equals(_firmwareVersion, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(FirmwareVersion), value); }

         _firmwareVersion = value;
         // A null, empty or "UNKNOWN" version marks the firmware version as missing.
         MissingFWVersion = string.IsNullOrEmpty(value) || value == "UNKNOWN";
         RaisePropertyChanged(nameof(FirmwareVersion));

         // Compares against the current version for the device type as it stands now, so IsPlus
         // must already be set for the result to be right; a Plus device is checked against
         // CurrentPlusFWVersion, and any other device against Current32FWVersion.
         FirmwareCurrent = (IsPlus && value == Global.CurrentPlusFWVersion || !IsPlus && value == Global.Current32FWVersion) ? true : false;
         }
      }

   public string BuildTime
      {
      get => _buildTime;
      set
         {
         if (!string.Equals(_buildTime, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(BuildTime), value); }

         _buildTime = value;
         RaisePropertyChanged(nameof(BuildTime));
         }
      }
   public string Password
      {
      get => _password;

      set
         {
         if (!string.Equals(_password, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(Password), string.IsNullOrEmpty(value) ? value : "********"); }

         // The same password is pushed into the Gizmo, which is created in the default
         // constructor, so this setter cannot run before that constructor finishes.
         _password = _gizmo.Password = value;
         RaisePropertyChanged(nameof(Password));
         }
      }
   public string Notes
      {
      get => _notes;
      set
         {
         if (!string.Equals(_notes, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(Notes), value); }

         _notes = value;
         RaisePropertyChanged(nameof(Notes));
         }
      }
   public bool IsPlus
      {
      get => _isPlus;

      set
         {
         if (_isPlus != value)
            { Add(nameof(IsPlus), value); }

         // The device type fans out to the hosted configuration, the Gizmo connection type and the
         // device icon in one step.
         _isPlus = _hostedConfig.IsPlus = value;
         _gizmo.State = value ? ConnectionType.Plus : ConnectionType.ThirtyTwo;
         DeviceImage = value ? "eidcplus_icon.png" : "eidc32_icon.png";

         RaisePropertyChanged(nameof(IsPlus));
         RaisePropertyChanged(nameof(EventsAreDisabled));
         }
      }
   public HostedConfig HostedConfig
      {
      get => _hostedConfig;

      set
         {
         _hostedConfig = value;

         RaisePropertyChanged(nameof(HostedConfig));
         RaisePropertyChanged(nameof(HostedConfigLabelIsDisabled));
         }
      }
   public NetworkInformation NetworkInfo
      {
      get => _network;

      set
         {
         _network = value;

         RaisePropertyChanged(nameof(NetworkInfo));
         RaisePropertyChanged(nameof(NetworkIsDisabled));
         RaisePropertyChanged(nameof(NetworkLabelIsDisabled));
         }
      }
   public EventList EventList
      {
      get => _eventList;
      set
         {
         _eventList = value;
         RaisePropertyChanged(nameof(EventList));
         }
      }
   public PointEngine PointEngine
      {
      get => _pointEngine;
      set
         {
         _pointEngine = value;

         RaisePropertyChanged(nameof(PointEngine));
         }
      }
   public DeviceStatus DeviceStatus
      {
      get => _deviceStatus;
      set
         {
         _deviceStatus = value;
         // Each new status immediately recomputes ConnectedToGARBENIA, which logs and notifies if
         // the connection kind changed.
         DetermineConnectionStatus();

         RaisePropertyChanged(nameof(DeviceStatus));
         }
      }
   public DateTime LastDiscoveredDate
      {
      get => _lastDiscoveredDate;
      set
         {
         // DateTime.MinValue marks "never discovered", so clearing the date back to it is stored
         // but not logged.
         if (_lastDiscoveredDate != value && value !=  DateTime.MinValue)
            { Add(nameof(LastDiscoveredDate), value); }

         _lastDiscoveredDate = value;
         RaisePropertyChanged(nameof(LastDiscoveredDate));
         }
      }
   public string NetworkId
      {
      get => _networkId;
      set
         {
         if (!string.Equals(_networkId, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(NetworkId), value); }

         _networkId = value;
         RaisePropertyChanged(nameof(NetworkId));
         }
      }
   public string MACAddress_ListPage
      {
      get
         {
         // A non-Plus device whose ARP table has not been queried and whose MAC is unknown shows
         // "UNKNOWN*"; any other device shows the stored MAC.
         if (!IsPlus && !QueriedARPTable && Global.IsUnknown(MACAddress))
            { return "UNKNOWN*"; }

         return MACAddress;
         }

      // The assigned value is discarded; assigning anything only re-raises the notification so the
      // view reads the getter again.
      set { RaisePropertyChanged("MACAddress_ListPage"); }
      }
   public string SerialNumber_ListPage
      {
      get
         {
         // Uses the same MAC-based test as MACAddress_ListPage, so the serial is hidden whenever
         // the MAC would be.
         if (!IsPlus && !QueriedARPTable && Global.IsUnknown(MACAddress))
            { return "UNKNOWN*"; }

         return SerialNumber;
         }

      set { RaisePropertyChanged("SerialNumber_ListPage"); }
      }
   public bool Authorized
      {
      // Stored inverted in _unauthorized; setting Authorized goes through Unauthorized so its
      // dependent notifications are raised too.
      get => !_unauthorized;

      set
         {
         Unauthorized = !value;

         RaisePropertyChanged(nameof(Authorized));
         }
      }
   public bool PingResult
      {
      get => _pingResult;

      set
         {
         if (_pingResult != value)
            { Add(nameof(PingResult), value); }

         _pingResult = value;
         RaisePropertyChanged(nameof(PingResult));
         }
      }
   public Connection ConnectedToGARBENIA
      {
      get => _connectedToGARBENIA;
      set
         {
         if (_connectedToGARBENIA != value)
            { Add(nameof(ConnectedToGARBENIA), value.ToString()); }

         _connectedToGARBENIA = value;
         RaisePropertyChanged(nameof(ConnectedToGARBENIA));
         RaisePropertyChanged(nameof(ConnToGARBENIAString));
         }
      }
   public string ConnToGARBENIAString
      {
      // HAL and WebHAL show their enum names; None and Undetermined use localized display strings,
      // and any other value falls back to Undetermined.
      get => _connectedToGARBENIA switch
                                     {
                                      Connection.HAL       => _connectedToGARBENIA.ToString(),
                                      Connection.WebHAL    => _connectedToGARBENIA.ToString(),
                                      Connection.None      => DisplayStrings.None,
                                      Connection.Undetermined => DisplayStrings.Undetermined,
                                      _                    => DisplayStrings.Undetermined
                                     };

      set { RaisePropertyChanged(nameof(ConnToGARBENIAString)); }
      }
   public Boolean DevMode
      {
      // Read straight from the application settings rather than stored per device.
      get => AppSettings.DevMode;
      set { RaisePropertyChanged(nameof(DevMode)); }
      }
   public double ProgressPercent
      {
      get => _progressPercent;
      set
         {
         _progressPercent = value;

         RaisePropertyChanged(nameof(ProgressPercent));
         }
      }
   public Boolean FirmwareCurrent
      {
      get => _firmwareCurrent;
      set
         {
         if (_firmwareCurrent != value)
            { Add(nameof(FirmwareCurrent), value); }

         _firmwareCurrent = value;
         RaisePropertyChanged(nameof(FirmwareCurrent));
         }
      }
   public Boolean HasPoints
      {
      get => _hasPoints;
      set
         {
         if (_hasPoints != value)
            { Add(nameof(HasPoints), value); }

         _hasPoints = value;

         RaisePropertyChanged(nameof(HasPoints));
         }
      }
   public Boolean HostedMode
      {
      get => _hostedMode;
      set
         {
         if (value != _hostedMode)
            { Add(nameof(HostedMode), value); }

         _hostedMode = value;
         RaisePropertyChanged(nameof(HostedMode));
         }
      }
   public Boolean InErrorState
      {
      get => _inErrorState;

      set
         {
         if (value != _inErrorState)
            { Add(nameof(InErrorState), value); }

         _inErrorState = value;

         RaisePropertyChanged(nameof(InErrorState));
         }
      }
   public Boolean InProgress
      {
      get => _inProgress;
      set
         {
         _inProgress = value;
         // A running operation shows the pending overlay. When it ends, the overlay follows a
         // priority order (error first, then failed ping, then none), and the progress resets to
         // 0. Example: with InErrorState false and PingResult false, ending progress shows the
         // bad-ping overlay.
         if (value)
            { OverlayImage = "overlay_pending_icon.png"; }
         else
            {
            if (_inErrorState)
               { OverlayImage = "overlay_error_icon.png"; }
            else if (!_pingResult)
               { OverlayImage = "overlay_badping_icon.png"; }
            else
               { OverlayImage = string.Empty; }

            ProgressPercent = 0;
            }

         RaisePropertyChanged(nameof(InProgress));
         }
      }
   public Boolean MissingFWVersion
      {
      get => _missingFWVersion;
      set
         {
         if (value != _missingFWVersion)
            { Add(nameof(MissingFWVersion), value); }

         _missingFWVersion = value;
         RaisePropertyChanged(nameof(MissingFWVersion));
         }
      }
   public Boolean RESTCommandsFailing
      {
      get => _restCommandsFailing;
      set
         {
         if (value != _restCommandsFailing)
            { Add(nameof(RESTCommandsFailing), value); }

         _restCommandsFailing = value;
         RaisePropertyChanged(nameof(RESTCommandsFailing));
         }
      }
   public Boolean SerialNumberPassword
      {
      get => _serialNumberPassword;
      set
         {
         if (value != _serialNumberPassword)
            { Add(nameof(SerialNumberPassword), value); }

         _serialNumberPassword = value;
         RaisePropertyChanged(nameof(SerialNumberPassword));
         }
      }
   public string? StatusText
      {
      get => _statusText;
      set
         {
         _statusText = value;
         RaisePropertyChanged(nameof(StatusText));
         RaisePropertyChanged(nameof(HasStatusText));
         }
      }
   public Boolean HasStatusText
      {
      // Both null and empty status text count as having none.
      get => !string.IsNullOrEmpty(StatusText ?? "");
      set { RaisePropertyChanged(nameof(HasStatusText)); }
      }
   public Boolean TCPCommandsFailing
      {
      get => _tcpCommandsFailing;
      set
         {
         if (value != _tcpCommandsFailing)
            { Add(nameof(TCPCommandsFailing), value); }

         _tcpCommandsFailing = value;
         RaisePropertyChanged(nameof(TCPCommandsFailing));
         }
      }
   public Boolean Unauthorized
      {
      get => _unauthorized;
      set
         {
         if (_unauthorized != value)
            { Add(nameof(Unauthorized), value); }

         _unauthorized = value;

         // Every flag that depends on authorization is refreshed here, because those getters read
         // Unauthorized and have no stored state of their own.
         RaisePropertyChanged(nameof(HostedConfigLabelIsDisabled));
         RaisePropertyChanged(nameof(NetworkIsDisabled));
         RaisePropertyChanged(nameof(NetworkLabelIsDisabled));
         RaisePropertyChanged(nameof(EventsAreDisabled));
         RaisePropertyChanged(nameof(Authorized));
         RaisePropertyChanged(nameof(Unauthorized));
         }
      }
   public Gizmo Gizmo => _gizmo;
   public bool QueriedARPTable
      {
      get => _queriedARPTable;

      set
         {
         if (value != _queriedARPTable)
            { Add(nameof(QueriedARPTable), value); }

         _queriedARPTable = value;
         RaisePropertyChanged(nameof(QueriedARPTable));
         // The list-page getters read this flag, so their bindings are refreshed with it.
         RaisePropertyChanged(nameof(MACAddress_ListPage));
         RaisePropertyChanged(nameof(SerialNumber_ListPage));
         }
      }
   public string HostName
      {
      get => _hostname;

      set
         {
         if (!string.Equals(_hostname, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(HostName), value); }

         _hostname = value;
         RaisePropertyChanged(nameof(HostName));
         }
      }
   #endregion

   #region Localization

   public string DeviceImage
      {
      get => _deviceImage;
      set
         {
         _deviceImage = value;
         RaisePropertyChanged(nameof(DeviceImage));
         }
      }
   public string OverlayImage
      {
      get => _overlayImage;
      set
         {
         if (!string.Equals(_overlayImage, value, StringComparison.OrdinalIgnoreCase))
            { Add(nameof(OverlayImage), value); }

         _overlayImage = value;
         RaisePropertyChanged(nameof(OverlayImage));
         }
      }
   public Boolean CertificatesAreDisabled
      {
      // Certificate and event features are off for non-Plus devices and for unauthorized ones.
      get => !IsPlus || Unauthorized;
      set { RaisePropertyChanged(nameof(CertificatesAreDisabled)); }
      }
   public Boolean EventsAreDisabled
      {
      get => !IsPlus || Unauthorized;
      set { RaisePropertyChanged(nameof(EventsAreDisabled)); }
      }
   public Boolean HasNotes
      {
      // Reads the note list, not the Notes string, so it becomes true with the first AddNote.
      get => _notesList.Count > 0;
      set { RaisePropertyChanged(nameof(HasNotes)); }
      }
   public Boolean HostedConfigLabelIsDisabled
      {
      get => _hostedConfig.IsEmpty || Unauthorized;
      set { RaisePropertyChanged(nameof(HostedConfigLabelIsDisabled)); }
      }
   /// <summary>
   /// A device counts as empty while it has no serial number or still has the "No Device"
   /// placeholder set by the default constructor.
   /// </summary>
   public override Boolean IsEmpty => string.IsNullOrEmpty(_serialNumber) || _serialNumber == "No Device";
   public Boolean NetworkIsDisabled
      {
      get => Unauthorized;
      set { RaisePropertyChanged(nameof(NetworkIsDisabled)); }
      }
   public bool NetworkLabelIsDisabled
      {
      get => _network.IsEmpty || Unauthorized;
      set { RaisePropertyChanged(nameof(NetworkLabelIsDisabled)); }
      }
   #endregion

   #region Constructors

   /// <summary>
   /// Assigns fields directly, not through the setters, so building a device logs nothing and
   /// raises no notifications. The Gizmo is created last because it receives this instance.
   /// </summary>
   public Device()
      {
      _id = Guid.NewGuid().ToString();
      _deviceId = 300;
      _firmwareVersion = "0.0.0";
      _ipAddress = string.Empty;
      _deviceImage = string.Empty;
      _overlayImage = string.Empty;
      _macAddress = string.Empty;
      _notes = string.Empty;
      _serialNumber = "No Device";
      _isPlus = true;
      _isManaged = false;
      _password = string.Empty;
      _buildTime = string.Empty;
      _networkId = string.Empty;
      // The (true) arguments build empty hosted-configuration and network objects, which the
      // label-disabled flags then report as empty.
      _hostedConfig = new HostedConfig(true);
      _network = new NetworkInformation(true);
      _inputsOutputs = new InputOutputList();
      _eventList = new EventList(_id);
      _pointEngine = new PointEngine();
      _deviceStatus = new DeviceStatus();
      _statusText = string.Empty;
      _firmwareCurrent = false;
      _lastDiscoveredDate = DateTime.MinValue;
      // A new device starts as busy.
      _inProgress = true;
      _tcpCommandsFailing = false;
      _restCommandsFailing = false;
      _pingResult = false;
      _missingFWVersion = false;
      _inErrorState = false;
      _serialNumberPassword = false;
      _hostedMode = false;
      _unauthorized = false;
      _hasPoints = false;
      _connectedToGARBENIA = Connection.Undetermined;
      _notesList = [];
      _queriedARPTable = false;
      _hostname = string.Empty;
      _gizmo = new Gizmo(this);
      }
   public Device(Boolean isEmpty)
      : this()
      {
      IsEmpty = isEmpty;
      }

   /// <summary>
   /// Restores a persisted device by running the default constructor and then assigning through the
   /// setters, so every restored value is logged and notified.
   /// </summary>
   public Device(RememberedDevice rememberedDevice)
      : this()
      {
      ArgumentNullException.ThrowIfNull(rememberedDevice, nameof(rememberedDevice));

      // The inherited Clear runs before any setter below is called.
      Clear();

      _id = rememberedDevice.Id;
      Add("Id", _id);

      // Setting the serial can already set IsPlus from the number, but the stored IsPlus assigned
      // just after takes precedence.
      SerialNumber = rememberedDevice.SerialNumber;
      MACAddress = rememberedDevice.MACAddress;

      IsPlus = rememberedDevice.IsPlus;
      if (!IsPlus) Add("IsPlus", IsPlus);
      IPAddress = rememberedDevice.IPAddress;
      // Assigned after IsPlus so the firmware-current check uses the restored device type.
      FirmwareVersion = rememberedDevice.FirmwareVersion;
      IsManaged = rememberedDevice.IsManaged;
      // An unparseable stored date leaves LastDiscoveredDate at MinValue.
      if (DateTime.TryParse(rememberedDevice.LastDiscoveredDate, out DateTime lastDiscoveredDate))
         { LastDiscoveredDate = lastDiscoveredDate; }

      SerialNumberPassword = rememberedDevice.IsSerialNumberPassword;
      Password = rememberedDevice.Password;

      // A Plus device with no stored password and no serial-number password gets the default Plus
      // password from settings; a non-Plus device always gets the default 32 password, replacing
      // whatever was stored.
      if (IsPlus)
         {
         if (!SerialNumberPassword && string.IsNullOrEmpty(Password))
            { Password = AppSettings.EIDCPlusPassword; }
         }
      else
         { Password = AppSettings.EIDC32Password; }

      NetworkId = rememberedDevice.NetworkId;
      Authorized = rememberedDevice.Authorized;
      QueriedARPTable = rememberedDevice.QueriedARPTable;
      HostName = rememberedDevice.HostName;
      // The stored info entries are added after the setter-generated ones.
      Add(rememberedDevice.InfoItems, true);
      }
   #endregion

   #region Methods

   /// <summary>
   /// Clearing Notes goes through its setter, so the removal is logged; HasNotes is raised by hand
   /// because the list is changed directly.
   /// </summary>
   public void ClearNotes()
      {
      Notes = string.Empty;
      _notesList.Clear();
      RaisePropertyChanged(nameof(HasNotes));
      }
   /// <summary>
   /// Copies the state of another device into this instance, through the setters so that changes
   /// are logged. NetworkInfo, HostedConfig, InputsOutputs, EventList and PointEngine are assigned
   /// by reference, so both devices share those objects afterward. PingResult, Unauthorized,
   /// NetworkId, QueriedARPTable and HasPoints are not copied.
   /// </summary>
   public void UpdateFrom(Device device)
      {
      ArgumentNullException.ThrowIfNull(device, nameof(device));

      _id = device.Id;
      // FirmwareVersion is set before IsPlus here, so the FirmwareCurrent it computes may use the
      // old device type; the explicit copy of FirmwareCurrent further down overwrites it.
      FirmwareVersion = device.FirmwareVersion;
      BuildTime = device.BuildTime;
      IPAddress = device.IPAddress;
      MACAddress = device.MACAddress;
      DeviceId = device.DeviceId;
      IsManaged = device.IsManaged;
      NetworkInfo = device.NetworkInfo;
      HostedConfig = device.HostedConfig;
      InputsOutputs = device.InputsOutputs;
      EventList = device.EventList;
      PointEngine = device.PointEngine;
      DeviceImage = device.DeviceImage;
      OverlayImage = device.OverlayImage;
      SerialNumber = device.SerialNumber;
      // Assigned after SerialNumber, so the source's device type wins over one derived from the
      // serial.
      IsPlus = device.IsPlus;
      StatusText = device.StatusText;
      FirmwareCurrent = device.FirmwareCurrent;
      LastDiscoveredDate = device.LastDiscoveredDate;
      // Set on the field so the overlay and progress logic in the InProgress setter does not run;
      // the overlay was already copied from the source above.
      _inProgress = device.InProgress;
      InErrorState = device.InErrorState;
      MissingFWVersion = device.MissingFWVersion;
      TCPCommandsFailing = device.TCPCommandsFailing;
      RESTCommandsFailing = device.RESTCommandsFailing;
      SerialNumberPassword = device.SerialNumberPassword;
      ConnectedToGARBENIA = device.ConnectedToGARBENIA;
      HostedMode = device.HostedMode;
      HostName = device.HostName;

      // Copied into a new list so later notes added to either device do not reach the other.
      _notesList = device._notesList.ToList();
      Notes = BuildNotesString();

      // Assigned after the notes; the setter also writes the password into this device's Gizmo.
      Password = device.Password;

      _gizmo.RESTCommandFailed = device.Gizmo.RESTCommandFailed;
      _gizmo.RESTTimeout = device.Gizmo.RESTTimeout;
      _gizmo.OverrideTimeout = device.Gizmo.OverrideTimeout;
      _gizmo.State = device.Gizmo.State;
      _gizmo.IsADevice = device.Gizmo.IsADevice;
      }

   /// <summary>
   /// A failed ping is recorded only as PingResult false, and any other message sets InErrorState.
   /// Ending progress then picks the overlay, and the message is added as a note. Example:
   /// PingFailed on a device not already in error ends with the bad-ping overlay.
   /// </summary>
   public void SetErrorState(String errorMessage)
      {
      if (string.Equals(errorMessage, DisplayStrings.PingFailed, StringComparison.OrdinalIgnoreCase))
         { PingResult = false; }
      else
         { InErrorState = true; }

      InProgress = false;

      // This test is an exact, case-sensitive comparison, unlike the ping check above.
      if (errorMessage == DisplayStrings.NotRespondingREST)
         { RESTCommandsFailing = true; }

      AddNote(errorMessage);
      }
   /// <summary>
   /// Maps the current DeviceStatus to a connection kind: IsZensaVexed with ParserConnected gives
   /// HAL, IsZensaVexed alone gives WebHAL, and otherwise the result is None.
   /// </summary>
   public void DetermineConnectionStatus()
      {
      if (_deviceStatus.IsZensaVexed)
         {
         if (_deviceStatus.ParserConnected)
            { ConnectedToGARBENIA = Connection.HAL; }
         else
            { ConnectedToGARBENIA = Connection.WebHAL; }
         }
      else
         { ConnectedToGARBENIA = Connection.None; }
      }
   public void ResetDeviceAfterReflash()
      {
      // Fresh parameterless instances replace the configuration, network, points and I/O; the
      // event list keeps the same instance and is reset in place.
      HostedConfig = new HostedConfig();
      NetworkInfo = new NetworkInformation();
      PointEngine = new PointEngine();
      InputsOutputs = new InputOutputList();
      EventList.ResetEvents();
      }
   public override String ToString()
      {
      // Falls back to the IP address whenever Global.IsUnknown treats the serial as unknown.
      if (!Global.IsUnknown(SerialNumber))
         { return SerialNumber; }

      return IPAddress;
      }
   public void AddNote(String note)
      {
      // Blank notes are ignored. An exact duplicate (case-sensitive) is also ignored, so a
      // repeated error message appears once.
      if (string.IsNullOrWhiteSpace(note))
         { return; }

      if (!_notesList.Contains(note))
         {
         _notesList.Add(note);
         Notes = BuildNotesString();
         }
      }
   public void RemoveNote(String note)
      {
      if (string.IsNullOrWhiteSpace(note))
         { return; }

      // Notes is rebuilt only when something was actually removed.
      if (_notesList.Remove(note))
         { Notes = BuildNotesString(); }
      }
   public void UpdatePointEngineAndInputs()
      {
      // Inputs are refreshed from the driver first, so the point IDs read below are current.
      _pointEngine.UpdateInputsFromDriver();
      _inputsOutputs.DeviceIdentifier = _id;
      // Walks every InputType value and copies the point engine's ID for that input onto the
      // matching entry of the I/O list.
      foreach (InputType inputType in Enum.GetValues<InputType>())
         { _inputsOutputs[inputType].PointId = _pointEngine.PointId(inputType); }
      }
   public void ClearErrorState()
      {
      // InErrorState is cleared before InProgress so the overlay chosen by the InProgress setter
      // no longer shows the error icon. PingResult is left as it is.
      InErrorState = false;
      InProgress = false;
      TCPCommandsFailing = false;
      RESTCommandsFailing = false;
      Unauthorized = false;
      MissingFWVersion = false;
      ConnectedToGARBENIA = Connection.Undetermined;
      ClearNotes();
      }
   private String BuildNotesString()
      {
      if (_notesList.Count == 0)
         { return string.Empty; }

      // Example: notes ["A", "B"] produce "A\nB".
      return string.Join("\n", _notesList);
      }
   public void AddPoint(IBasePoint point)
      {
      _pointEngine.Add(point);
      // HasPoints mirrors the engine after the add, and the setter logs only when that changes.
      HasPoints = _pointEngine.HasPoints;
      Add(DisplayStrings.AddedPoint, point.PointType);
      }
   public ObservableCollection<DeviceData> BuildInspectionList()
      {
      Int32 test = 0;
      Boolean showChanges = true;
      DataList tempList = new();

      if (test != 0)
         {
         tempList.Add(DisplayStrings.SerialNumber + DisplayStrings.Colon, SerialNumber,
                      DICategory.Property);
         tempList.Add(DisplayStrings.IPAddress + DisplayStrings.Colon, IPAddress, DICategory.Property);
         tempList.Add(DisplayStrings.FWVersion + DisplayStrings.Colon, FirmwareVersion, DICategory.Property);
         tempList.Add(DisplayStrings.BuildDate + DisplayStrings.Colon, BuildTime, DICategory.Property);
         tempList.Add(DisplayStrings.MACAddress + DisplayStrings.Colon, MACAddress, DICategory.Property);
         tempList.Add(DisplayStrings.Hostname + DisplayStrings.Colon, HostName, DICategory.Property);
         tempList.Add(DisplayStrings.SerialPassword + DisplayStrings.Colon, SerialNumberPassword, DICategory.Property);
         tempList.Add(DisplayStrings.Unauthorized + DisplayStrings.Colon, Unauthorized, DICategory.Property);
         tempList.Add(DisplayStrings.PointEngineDefined + DisplayStrings.Colon, HasPoints, DICategory.Property);
         tempList.Add(DisplayStrings.PingResult + DisplayStrings.Colon, PingResult, DICategory.Property);
         tempList.Add(DisplayStrings.IsManaged + DisplayStrings.Colon, IsManaged, DICategory.Property);
         tempList.Add(DisplayStrings.ZensaVexion + DisplayStrings.Colon,
                      GetLocalizedEnumString(ConnectedToGARBENIA), DICategory.Property);
         tempList.Add(DisplayStrings.Unauthorized + DisplayStrings.Colon, Unauthorized,
                      DICategory.Property);
         tempList.Add(DisplayStrings.LastCheckedDate + DisplayStrings.Colon,
                      LastDiscoveredDate.ToString(), DICategory.Property);

         return tempList.InfoItems;
         }
      else if (showChanges)
         {
         // Walks the Property-category log oldest first and builds a readable change history. A
         // name and value pair that is already listed is skipped. A name seen for the first time
         // is listed with its value. A later different value for that name is listed as a "changed
         // to" row. Example: firmware 1.0 then 1.1 gives "1.0" followed by ChangedTo + "1.1".
         foreach (DeviceData tempDeviceData in this.InfoItems.Where(i => i.Category == DICategory.Property).OrderBy(i => i.TimeStamp))
            {
            if (!tempList.HasNameValue(tempDeviceData.Name + DisplayStrings.Colon, tempDeviceData.Value))
               {
               // This writes the Blank display text back into the logged entry itself, not into a
               // copy.
               if (string.IsNullOrEmpty(tempDeviceData.Value))
                  { tempDeviceData.Value = DisplayStrings.Blank; }

               if (tempList.HasNamedEntry(tempDeviceData.Name + DisplayStrings.Colon))
                  {
                  tempList.Add(new DeviceData
                               {
                                Name = tempDeviceData.Name + DisplayStrings.Colon,
                                Value = DisplayStrings.ChangedTo + tempDeviceData.Value,
                               });
                  }
               else
                  {
                  tempList.Add(new DeviceData
                               {
                                Name = tempDeviceData.Name + DisplayStrings.Colon,
                                Value = tempDeviceData.Value
                               });
                  }
               }
            }
         return tempList.InfoItems;
         }

      Dictionary<string, DeviceData> uniqueValues = new();

      foreach (DeviceData item in this.InfoItems.Where(i => i.Category == DICategory.Property).OrderBy(i => i.TimeStamp))
         {
         if (!uniqueValues.TryAdd(item.Name, item))
            { uniqueValues[item.Name] = item; }
         }

      foreach (KeyValuePair<string, DeviceData> item in uniqueValues)
         {
         tempList.Add(new DeviceData
                      {
                       Name = item.Key + DisplayStrings.Colon,
                       Value = item.Value.Value
                      });
         }

      return tempList.InfoItems;
      }

   public List<DeviceData> BuildTCPList()
      {
      // Returns a new list each call, holding only TCP-category entries ordered by timestamp,
      // oldest first.
      List<DeviceData> tempList = InfoItems.Where(i => i.Category == DICategory.TCP).OrderBy(i => i.TimeStamp).ToList();

      return tempList;
      }
   public List<DeviceData> BuildRESTList()
      {
      // Same filtering and ordering as BuildTCPList, for REST-category entries.
      List<DeviceData> tempList = InfoItems.Where(i => i.Category == DICategory.REST).OrderBy(i => i.TimeStamp).ToList();

      return tempList;
      }
   public List<DeviceData> BuildErrorList()
      {
      // Same filtering and ordering as BuildTCPList, for Error-category entries.
      List<DeviceData> tempList = InfoItems.Where(i => i.Category == DICategory.Error).OrderBy(i => i.TimeStamp).ToList();

      return tempList;
      }
   #endregion
   }
