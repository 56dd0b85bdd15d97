using Connect.Library;
using Connect.Models.Enums;
using Connect.Models.REST.Response.Models;
using Connect.Models.TCP;
using System.Text;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

/// <summary>
/// Event Data received from Device.
/// Note that several variables use: "int" & == 0 for NULL. Values start at index 1 on Device (filler).
/// </summary>
public sealed class DeviceEvent : CommonBase
{
    private int _pointId;

    private DateTime _eventTime;

    private int _eventId;

    private EventType _eventType;

    private PointStatus _oldStatus;

    private PointStatus _newStatus;

    private int _triggerPointId;

    private uint _siteCode;

    private uint _cardCode;

    private int _apbZoneId;

    private string _firstName;

    private string _lastName;

    private string _when;

    private string _where;

    private string _what;

    private string _who;

    private string _eventStyle;

    private bool _header;

    private string _errorMessage;

    #region Properties

    /// <summary>
    /// PinPoint Index (to retrieve Date/Time and other data from Device)
    /// </summary>
    public int EventId { get => _eventId; set { _eventId = value; RaisePropertyChanged("EventId"); } }

    /// <summary>
    /// PointId (T&A Index for Combined Events)
    /// </summary>
    public int PointId { get => _pointId; set { _pointId = value; RaisePropertyChanged("PointId"); } }

    /// <summary>
    /// Event Date/Time Stamp
    /// </summary>
    public DateTime EventTime { get => _eventTime; set { _eventTime = value; RaisePropertyChanged("EventTime"); } }

    public EventType EventType { get => _eventType; set { _eventType = value; RaisePropertyChanged("EventType"); } }

    /// <summary>
    /// Old Point State
    /// </summary>
    public PointStatus OldStatus { get => _oldStatus; set { _oldStatus = value; RaisePropertyChanged("OldStatus"); } }

    /// <summary>
    /// New Point State
    /// </summary>
    public PointStatus NewStatus { get => _newStatus; set { _newStatus = value; RaisePropertyChanged("NewStatus"); } }

    /// <summary>
    /// Trigger Point Id for EXTENDED_TIMER Events
    /// </summary>
    public int TriggerPointId { get => _triggerPointId; set { _triggerPointId = value; RaisePropertyChanged("TriggerPointId"); } }

    /// <summary>
    /// Site Code for CARD_GRANTED and RAW_DATA Events
    /// </summary>
    public uint SiteCode { get => _siteCode; set { _siteCode = value; RaisePropertyChanged("SiteCode"); } }

    /// <summary>
    /// Card Code for CARD_GRANTED and RAW_DATA Events
    /// </summary>
    public uint CardCode { get => _cardCode; set { _cardCode = value; RaisePropertyChanged("CardCode"); } }

    /// <summary>
    /// Anti-PassBack Zone Identifier
    /// </summary>
    public int APBZoneId { get => _apbZoneId; set { _apbZoneId = value; RaisePropertyChanged("APBZoneId"); } }

    /// <summary>
    /// First Name for T&A, Duress, and T&A Denied Events
    /// </summary>
    public string FirstName { get => _firstName; set { _firstName = value; RaisePropertyChanged("FirstName"); } }

    /// <summary>
    /// Last Name for T&A, Duress, and T&A Denied Events
    /// </summary>
    public string LastName { get => _lastName; set { _lastName = value; RaisePropertyChanged("LastName"); } }

    /// <summary>
    /// Unix TimeStamp enables the ability to calculate the LocalTime.
    /// </summary>
    public ulong Timestamp { get; set; }

    /// <summary>
    /// Display When
    /// </summary>
    public string When { get => _when; set { _when = value; RaisePropertyChanged("When"); } }

    /// <summary>
    /// Display Where
    /// </summary>
    public string Where { get => _where; set { _where = value; RaisePropertyChanged("Where"); } }

    /// <summary>
    /// Display What
    /// </summary>
    public string What { get => _what; set { _what = value; RaisePropertyChanged("What"); } }

    /// <summary>
    /// Display Who
    /// </summary>
    public string Who { get => _who; set { _who = value; RaisePropertyChanged("Who"); } }

    /// <summary>
    /// Display Color of Text
    /// </summary>
    public string EventStyle { get => _eventStyle; set { _eventStyle = value; RaisePropertyChanged("EventStyle"); } }

    /// <summary>
    /// Display ListView Header
    /// </summary>
    public bool Header { get => _header; set { _header = value; RaisePropertyChanged("Header"); } }

    /// <summary>
    /// Error Message Display
    /// </summary>
    public string ErrorMessage { get => _errorMessage; set { _errorMessage = value; RaisePropertyChanged("ErrorMessage"); } }

    /// <summary>
    /// Has Error Message - for binding
    /// </summary>
    [JsonIgnore]
    public bool HasErrorMessage { get => !string.IsNullOrEmpty(_errorMessage); set => RaisePropertyChanged("HasErrorMessage"); }

    /// <summary>
    /// Reception Test <c>IsEmpty</c> occurs for obvious reasons.
    /// </summary>
    [JsonIgnore]
    public override bool IsEmpty
    {
        // Empty only when the point id, event time and both status bit sets are all still at their
        // defaults; EventId, names and card data are not checked.
        get => _pointId == 0 && _eventTime == DateTime.MinValue && _oldStatus.Bits == 0 && _newStatus.Bits == 0;

        // The assigned value is ignored; the setter only raises a notification so bindings re-read
        // the computed getter.
        set => RaisePropertyChanged("IsEmpty");
    }

    #endregion Properties

    #region CTOR

    /// <summary>
    /// Zero ints and empty strings stand for "not set", so ToString and bindings never meet a null
    /// string.
    /// </summary>
    public DeviceEvent()
    {
        _pointId = 0;
        _eventId = 0;
        _eventTime = DateTime.MinValue;
        _eventType = EventType.NOT_SET;
        _oldStatus = new PointStatus();
        _newStatus = new PointStatus();
        _triggerPointId = 0;
        _siteCode = 0;
        _cardCode = 0;
        _apbZoneId = 0;
        _firstName = string.Empty;
        _lastName = string.Empty;
        _header = false;
        _when = string.Empty;
        _where = string.Empty;
        _what = string.Empty;
        _who = string.Empty;
        _eventStyle = string.Empty;
        _errorMessage = string.Empty;
    }

    /// <summary>
    /// HasErrorMessage reads the field, so it becomes true here unless the message is null or
    /// empty.
    /// </summary>
    public DeviceEvent(string errorMessage) : this()
    {
        ErrorMessage = errorMessage;
    }

    /// <summary>
    /// The defaults from this() already satisfy the IsEmpty getter, so the event is empty whether
    /// true or false is passed; the argument only triggers a notification.
    /// </summary>
    public DeviceEvent(bool isEmpty) : this()
    {
        IsEmpty = isEmpty;
    }

    /// <summary>
    /// REST Event
    /// </summary>
    /// <param name="data"></param>
    public DeviceEvent(EventData data) : this()
    {
        // This path leaves FirstName and LastName empty.
        EventId = data.EventId;
        PointId = data.PointId;
        Timestamp = data.Timestamp; // Unix Time
        // Plain cast from the raw number, so values with no EventType member pass through
        // unchanged.
        EventType = (EventType)data.EventType;
        OldStatus = new PointStatus(data.OldStatus);
        NewStatus = new PointStatus(data.NewStatus);
        TriggerPointId = data.TriggerId;
        SiteCode = data.SiteCode;
        CardCode = data.CardCode;
        APBZoneId = data.APBZoneId;
        // Must run after Timestamp is assigned, because EventTime is derived from it.
        ConvertToLocalTime();
    }

    /// <summary>
    /// TCP Response
    /// </summary>
    /// <param name="response"></param>
    public DeviceEvent(CommandResponse response) : this()
    {
        // An empty error from the response keeps the default empty string, and the data is still
        // extracted when an error is present.
        if (!string.IsNullOrEmpty(response.ErrorMessage)) ErrorMessage = response.ErrorMessage;

        ExtractData(new EventInformation(response.Data));
    }

    #endregion CTOR

    #region Methods

    /// <summary>
    /// With PointId 0, EventTime at MinValue and zero status bits, the header row counts as
    /// IsEmpty, and its ToString returns "Empty".
    /// </summary>
    public static DeviceEvent CreateHeader()
    {
        DeviceEvent cEvent = new()
        {
            EventId = 16001,
            Header = true,
            When = DisplayStrings.When,
            Where = DisplayStrings.Where,
            What = DisplayStrings.What,
            Who = DisplayStrings.Who,
            EventStyle = "Black"
        };

        return cEvent;
    }

    private void ExtractData(EventInformation cEvent)
    {
        EventId = cEvent.RecordIndex;
        PointId = cEvent.PointId;
        Timestamp = cEvent.Timestamp;
        EventType = cEvent.EventType;
        OldStatus = new PointStatus(cEvent.OldStatus.Bits);
        NewStatus = new PointStatus(cEvent.NewStatus.Bits);
        TriggerPointId = cEvent.TriggerPointID;
        SiteCode = cEvent.SiteCode;
        CardCode = cEvent.CardCode;
        APBZoneId = cEvent.AntiPassbackZoneID;
        FirstName = cEvent.FirstName;
        LastName = cEvent.LastName;
        // Must stay after the Timestamp assignment, because EventTime is derived from it.
        ConvertToLocalTime();
    }

    /// <summary>
    /// NOT Matching the Get Event log format
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // A zero id, zero bits or zero codes leave out their part, e.g. PointId 0 drops ",
        // PointId: …". The status pair and the site/card pair each print together when either
        // value is non-zero.
        if (IsEmpty) return "Empty";

        StringBuilder display = new();
        display.Append($"Id: {EventId}, Time: {EventTime:yyyy-MM-dd HH:mm:ss} ({Timestamp}), Type: {(int)EventType}");

        if (PointId > 0) display.Append($", PointId: {PointId}");

        if (TriggerPointId > 0) display.Append($", TriggerPointId: {TriggerPointId}");

        if (OldStatus.Bits != 0 || NewStatus.Bits != 0)
        {
            display.Append($", OldStatus: {OldStatus.Bits}, NewStatus: {NewStatus.Bits}");
        }

        if (APBZoneId > 0) display.Append($", APBZoneId: {APBZoneId}");

        if (SiteCode != 0 || CardCode != 0) display.Append($", SiteCode: {SiteCode}, CardCode: {CardCode}");

        // Concatenating two nulls gives "", so the name is skipped only when both parts are null
        // or empty. If one part is set, the other prints blank.
        if (!string.IsNullOrEmpty(LastName + FirstName)) display.Append($", Name: {LastName}, {FirstName}");

        return display.ToString();
    }

    /// <summary>
    /// Convert Unix TimeStamp to Local Time (old dynamic UTC)
    /// </summary>
    private void ConvertToLocalTime()
    {
        // ToLocalTime treats an Unspecified DateTime as UTC, so the shown time depends on the time
        // zone of the machine running this.
        EventTime = Global.UINTToDateTime(Timestamp).ToLocalTime();
    }

    #endregion Methods
}
