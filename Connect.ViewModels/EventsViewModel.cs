/*
 * Polls the selected device's event queue and turns the raw events into display rows. Init(true)
 * fills the per-event-type description and color tables and subscribes to status updates, and
 * Init(false) unsubscribes. GetEventListAsync runs only while ActivePolling is set and no earlier
 * call is still running. It reads the queue bounds, works out which indices are new (allowing for
 * a wrapped ring buffer and the AppSettings.MaxBufferedEvents cap), fetches the ones not already
 * held and passes each through UpdateEventForUI. Fetch progress is kept on the selected device's
 * EventList, so it carries over from one poll to the next.
 */
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.REST.Points;
using Connect.Models.REST.Response.Models;

namespace Connect.ViewModels;

public class EventsViewModel : ViewModelDeviceBase
{
   #region Private Fields

   /// <summary>
   /// Kept for LogException, which takes the logger explicitly.
   /// </summary>
   private ILogger<EventsViewModel> _logger;
   /// <summary>
   /// Keeps the low 15 bits of an event type. UpdateEventForUI applies it only to values above 153.
   /// </summary>
   public const int EVENT_MASK = 0x00007FFF;

   #endregion

   #region Public Fields
   /// <summary>
   /// Indexed by event type number (0 to 152). Entries that PopulateDescriptions never sets stay
   /// empty, so such events show as just "N-".
   /// </summary>
   public List<string> EventDescriptions;
   /// <summary>
   /// Indexed by event type like EventDescriptions. Any entry that PopulateColors does not set
   /// keeps DisplayStrings.Black, and index 0 is used as the fallback for out-of-range types.
   /// </summary>
   public List<string> EventColors;

   #endregion

   #region Private Fields

   /// <summary>
   /// Re-entry guard for GetEventListAsync. It is set for the whole fetch, including its awaits, so
   /// a poll that arrives meanwhile returns at once instead of overlapping.
   /// </summary>
   private bool _busy;
   private bool _activePolling;

   #endregion

   /// <summary>
   /// Both tables are sized to 153 entries up front, so the index assignments in PopulateColors and
   /// PopulateDescriptions (highest 152) are in range.
   /// </summary>
   public EventsViewModel(ILogger<EventsViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
   {
      _logger = logger;
      EventDescriptions = [.. Enumerable.Repeat(string.Empty, 153)];
      EventColors = [.. Enumerable.Repeat(DisplayStrings.Black, 153)];
   }

   #region Public Properties
   /// <summary>
   /// Reads straight through to the selected device. The setter writes only when a device is
   /// selected but raises PropertyChanged either way.
   /// </summary>
   public EventList EventList
   {
      get => SelectedDevice.EventList;
      set
      {
         if (HasSelectedDevice)
            SelectedDevice.EventList = value;
         RaisePropertyChanged();
      }
   }

   /// <summary>
   /// GetEventListAsync returns immediately while this is false.
   /// </summary>
   public bool ActivePolling
   {
      get => _activePolling;
      set
      {
         _activePolling = value;
         RaisePropertyChanged();
      }
   }
   #endregion
   #region Overrides
   /// <summary>
   /// The true branch refills both tables and subscribes Repo_StatusText. The false branch
   /// unsubscribes it unless the base has already been disposed.
   /// </summary>
   public override void Init(bool setObjects)
   {
      LogInformation(nameof(Init), setObjects);
      base.Init(setObjects);

      if (setObjects)
      {
         PopulateColors();
         PopulateDescriptions();
         DeviceRepo.StatusUpdateAsync += Repo_StatusText;
      }
      else
      if (!_disposed)
         DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
   }

   #endregion

   #region Logging

   /// <summary>
   /// The logging helpers wrap the message in a fixed template, with the calling method name and
   /// the message as structured placeholders.
   /// </summary>
   void LogDebug(string currentMethod, string Message) =>
      LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, Message);

   void LogInformation(string currentMethod, string Message) =>
      LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, Message);

   void LogWarning(string currentMethod, string Message, Device Device = null) =>
      LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, Message, Device);

   #endregion

   #region Public Methods

   /// <summary>
   /// This function gets the event list from the device.
   /// </summary>
   public async Task GetEventListAsync()
   {
      // The checks run in this order: polling switch, busy guard, selected device.
      if (!ActivePolling)
         return;

      var callerinfo = nameof(GetEventListAsync);
      LogInformation(callerinfo);

      // A busy call returns without touching _busy, so the running call's finally is what clears
      // it.
      if (_busy)
      {
         LogDebug(callerinfo, Message: "busy");
         return;
      }
      try
      {
         // Set inside the try so that every early return below still reaches the finally and
         // clears it.
         _busy = true;
         if (!HasSelectedDevice)
            return;
         if (EventList.DeviceIdentifier != SelectedDevice.Id)
            EventList = SelectedDevice.EventList;

         // The single & evaluates both operands. The REST endpoint is chosen only for Plus devices
         // on firmware 1.1.0 or later, and the same flag picks the buffer size below.
         var useRestEndpoint = SelectedDevice.IsPlus & VersionHelper.IsVersionGreaterThanOrEqualTo(SelectedDevice.FirmwareVersion, "1.1.0");
         var lastPulledIndex = EventList.LastEventPulledIndex;
         EventQueueInfo i = await DeviceRepo.GetEventQueueInfoAsync(useRestEndpoint);
         if (i.NumberOfEvents == 0)
            return;
         // The ring buffer size used to unwrap indices: 16000 for the REST endpoint, 5000
         // otherwise.
         int IPlus_BufferSize = useRestEndpoint ? 16000 : 5000;
         var newestEvent = i.NewestIndex;
         var oldestEvent = i.OldestIndex;

         // Check to see if we just attempted to fetch events
         if (newestEvent == EventList.LastFetchIndex && EventList.LastFetchSuccessful == false)
         {
            LogWarning(callerinfo, Message: "Last fetch was not successful and event id matches last attempt, so skipping");
            return;
         }

         // if the last event pulled is the same as newest event, we have nothing new to load.
         if (newestEvent == lastPulledIndex)
         {
            LogInformation(callerinfo, Message: "No new events to report");
            return;
         }

         // The buffer has wrapped, so newestEvent < oldestEvent
         if (newestEvent < oldestEvent)
            if (newestEvent > AppSettings.MaxBufferedEvents)
               oldestEvent = newestEvent - AppSettings.MaxBufferedEvents;
            else // we have room - add the buffer size
               newestEvent += IPlus_BufferSize;

         else if (newestEvent - oldestEvent > AppSettings.MaxBufferedEvents)
            oldestEvent = newestEvent - AppSettings.MaxBufferedEvents;

         // Init start fetch at oldestEvent
         if (lastPulledIndex < 0)
            lastPulledIndex = oldestEvent;
         // if the events buffer has rolled over, offset lastPulledIndex by the buffer size
         else if (newestEvent >= IPlus_BufferSize)
            lastPulledIndex += IPlus_BufferSize;

         // if lastPulledIndex is outside the accessible range,
         // reset it to the oldest event that we can access.
         if (lastPulledIndex < oldestEvent || lastPulledIndex > newestEvent)
            lastPulledIndex = oldestEvent;

         // The loop collects indices from newest down to lastPulledIndex + 1, newest first.
         // lastPulledIndex itself is excluded, and ids already present in EventList.Events are
         // skipped, so events are not added twice.
         List<int>Ids = [];

         for (var e = newestEvent; e > lastPulledIndex; e--)
            if (!EventList.Events.Select(e => e.EventId).Contains(e))
               Ids.Add(e);

         // The indices passed here may be the unwrapped values above the buffer size.
         var Events = await DeviceRepo.GetEventListAsync(Ids, useRestEndpoint);

         // An empty result marks the fetch unsuccessful and leaves LastEventPulledIndex unchanged,
         // so the same range is requested again once the newest index changes.
         if(Events.Count == 0)
         {
            EventList.LastFetchSuccessful = false;
         }
         else
            foreach (var model in Events)
            {
               EventList.AddEvent(await UpdateEventForUI(model));
               // Yields after each event so the UI can process each addition before the next one.
               await Task.Yield();
            }

         // Progress is stored in the same unwrapped terms that were used for the range, together
         // with the possibly clamped oldest index.
         if (Events.Count > 0)
            EventList.LastEventPulledIndex = newestEvent;
         EventList.LastFetchIndex = newestEvent;
         EventList.OldestEventIndex = oldestEvent;
         SelectedDevice.StatusText = string.Empty;
         await Task.Yield();
      }
      catch (Exception ex)
      {
         // Failures are only logged. The finally block still releases the busy flag, so the next
         // poll can try again.
         LogException(_logger, callerinfo, SelectedDevice, ex);
      }
      finally
      {
         _busy = false;
      }
   }

   /// <summary>
   /// Fills the display fields of an event in place and returns the same instance. If an exception
   /// occurs, the event is returned with whatever fields were set before it.
   /// </summary>
   async Task<DeviceEvent> UpdateEventForUI(DeviceEvent deviceEvent)
   {
      var callerinfo = nameof(UpdateEventForUI);
      try
      {
         // In a custom format the '/' and ':' characters are the current culture's date and time
         // separators.
         deviceEvent.When = deviceEvent.EventTime.ToString("M/d/yyyy H:mm:ss");
         deviceEvent.Where = await Where(deviceEvent);
         var eventType = (int)deviceEvent.EventType;
         // Only types above 153 are masked. Example: 0x8040 (32832) becomes 0x40 = 64, which shows
         // "64-" plus the AccessGranted text and uses color Maroon.
         if (eventType > 153)
            eventType = (int)deviceEvent.EventType & EVENT_MASK;
         // A type still past the table end shows only its number, and its color falls back to
         // EventColors[0].
         deviceEvent.What = $"{eventType}-{(EventDescriptions.Count > eventType ? EventDescriptions[eventType] : string.Empty)}";
         deviceEvent.Who = Who(deviceEvent);
         if (EventColors.Count > eventType)
            deviceEvent.EventStyle = EventColors[eventType];
         else
            deviceEvent.EventStyle = EventColors[0];
         return deviceEvent;
      }
      catch (Exception ex)
      {
         LogException(_logger, callerinfo, SelectedDevice, ex);
         return deviceEvent;
      }
   }

   /// <summary>
   /// Keys are event type numbers, the same ones filled in PopulateDescriptions. Every other type
   /// keeps Black.
   /// </summary>
   void PopulateColors()
   {
      EventColors[04] = EventColors[71] = EventColors[72] = EventColors[80] = EventColors[117] = EventColors[122] = EventColors[123] = "Red";

      EventColors[50] = EventColors[51] = EventColors[52] = EventColors[53] = EventColors[54] =
      EventColors[55] = EventColors[56] = EventColors[57] = EventColors[65] = EventColors[66] =
      EventColors[67] = EventColors[68] = EventColors[69] = EventColors[89] = EventColors[90] =
      EventColors[91] = EventColors[92] = EventColors[93] = EventColors[97] = EventColors[98] =
      EventColors[105] = EventColors[106] = EventColors[107] = EventColors[108] = "Brown";

      EventColors[64] = EventColors[70] = EventColors[81] = EventColors[82] = EventColors[83] = EventColors[88] =
      EventColors[96] = EventColors[99] = EventColors[104] = EventColors[109] = EventColors[128] =
      EventColors[129] = EventColors[130] = EventColors[131] = "Maroon";
   }

   /// <summary>
   /// Types not listed here keep an empty description. Types 56 and 57 share one string.
   /// </summary>
   void PopulateDescriptions()
   {
      EventDescriptions[01] = DisplayStrings.DeviceStartup;
      EventDescriptions[02] = DisplayStrings.ReflashSuccessful;
      EventDescriptions[03] = DisplayStrings.ReflashFailed;
      EventDescriptions[04] = DisplayStrings.Error;
      EventDescriptions[05] = DisplayStrings.EventBufferOverflow;
      EventDescriptions[06] = DisplayStrings.DeviceCommEstablished;
      EventDescriptions[07] = DisplayStrings.DeviceCommLost;
      EventDescriptions[08] = DisplayStrings.PowerNormal;
      EventDescriptions[09] = DisplayStrings.PowerLost;
      EventDescriptions[10] = DisplayStrings.BatteryNormal;
      EventDescriptions[11] = DisplayStrings.BatteryLost;
      EventDescriptions[12] = DisplayStrings.DownloadSuccess;
      EventDescriptions[13] = DisplayStrings.DownloadError;
      EventDescriptions[14] = DisplayStrings.TamperAbnormal;
      EventDescriptions[15] = DisplayStrings.TamperNormal;
      EventDescriptions[16] = DisplayStrings.SupervisionAbnormal;
      EventDescriptions[17] = DisplayStrings.SupervisionNormal;
      EventDescriptions[33] = DisplayStrings.InputBypassed;
      EventDescriptions[34] = DisplayStrings.InputUnbypassed;
      EventDescriptions[36] = DisplayStrings.OutputOverridden;
      EventDescriptions[37] = DisplayStrings.OutputUnoverridden;
      EventDescriptions[48] = DisplayStrings.UnrecognizedCardFormat;
      EventDescriptions[49] = DisplayStrings.ReaderServiceUndefined;
      EventDescriptions[50] = DisplayStrings.Auth_UnknownCard;
      EventDescriptions[51] = DisplayStrings.Auth_CardOutdated;
      EventDescriptions[52] = DisplayStrings.Auth_CardInactive;
      EventDescriptions[53] = DisplayStrings.Auth_CardExpired;
      EventDescriptions[54] = DisplayStrings.Auth_PINMismatch;
      EventDescriptions[55] = DisplayStrings.Auth_TooManyRetries;
      EventDescriptions[56] = DisplayStrings.Auth_GroupNotDefined;
      EventDescriptions[57] = DisplayStrings.Auth_GroupNotDefined;
      EventDescriptions[58] = DisplayStrings.DoubleTap;
      EventDescriptions[59] = DisplayStrings.ReaderMissing;
      EventDescriptions[60] = DisplayStrings.ReaderOnline;
      EventDescriptions[64] = DisplayStrings.AccessGranted;
      EventDescriptions[65] = DisplayStrings.AccessDenied_InsuffPriv;
      EventDescriptions[66] = DisplayStrings.AccessDenied_OutOfSched;
      EventDescriptions[67] = DisplayStrings.AccessDenied_Condition;
      EventDescriptions[68] = DisplayStrings.AccessDenied_PriorityTrigger;
      EventDescriptions[69] = DisplayStrings.AccessDenied_PassbackViolation;
      EventDescriptions[70] = DisplayStrings.AccessRestricted;
      EventDescriptions[71] = DisplayStrings.AccessEvent_PassbackViolation;
      EventDescriptions[72] = DisplayStrings.AccessEvent_DOTL;
      EventDescriptions[80] = DisplayStrings.Alarm_InAlarm;
      EventDescriptions[81] = DisplayStrings.Alarm_Armed;
      EventDescriptions[82] = DisplayStrings.Alarm_Disarmed;
      EventDescriptions[83] = DisplayStrings.Alarm_Restored;
      EventDescriptions[88] = DisplayStrings.Arming_Armed;
      EventDescriptions[89] = DisplayStrings.Arming_Failed_Priv;
      EventDescriptions[90] = DisplayStrings.Arming_Failed_Sched;
      EventDescriptions[91] = DisplayStrings.Arming_Failed_Cond;
      EventDescriptions[92] = DisplayStrings.Arming_Failed_PrioTrig;
      EventDescriptions[93] = DisplayStrings.Arming_Disarmed;
      EventDescriptions[96] = DisplayStrings.ServiceActivated;
      EventDescriptions[97] = DisplayStrings.ServiceActivation_Failed_Cond;
      EventDescriptions[98] = DisplayStrings.ServiceActivation_Failed_PrioTrigg;
      EventDescriptions[99] = DisplayStrings.ServiceDeactivated;
      EventDescriptions[104] = DisplayStrings.EleAccess_Granted;
      EventDescriptions[105] = DisplayStrings.EleAccess_Denied_Priv;
      EventDescriptions[106] = DisplayStrings.EleAccess_Denied_Sched;
      EventDescriptions[107] = DisplayStrings.EleAccess_Denied_Cond;
      EventDescriptions[108] = DisplayStrings.EleAccess_Denied_PrioTrig;
      EventDescriptions[109] = DisplayStrings.EleAccess_Restricted;
      EventDescriptions[117] = DisplayStrings.LowVoltage;
      EventDescriptions[118] = DisplayStrings.VoltageNormal;
      EventDescriptions[122] = DisplayStrings.DC1PowerTrouble;
      EventDescriptions[123] = DisplayStrings.DC2PowerTrouble;
      EventDescriptions[124] = DisplayStrings.DC1PowerRestored;
      EventDescriptions[125] = DisplayStrings.DC2PowerRestored;
      EventDescriptions[128] = DisplayStrings.RebootRequest;
      EventDescriptions[129] = DisplayStrings.ResetRequest;
      EventDescriptions[130] = DisplayStrings.NetworkInfoSet;
      EventDescriptions[131] = DisplayStrings.ReflashRequest;
      EventDescriptions[144] = DisplayStrings.HostConnection_Start;
      EventDescriptions[145] = DisplayStrings.HostDNS;
      EventDescriptions[146] = DisplayStrings.HaveHostIP;
      EventDescriptions[147] = DisplayStrings.HostConnected;
      EventDescriptions[148] = DisplayStrings.HostDisconnected;
      EventDescriptions[149] = DisplayStrings.HostConnection_Failed;
      EventDescriptions[150] = DisplayStrings.HostConnection_StartingSSL;
      EventDescriptions[151] = DisplayStrings.NoDNSServerFound;
      EventDescriptions[152] = DisplayStrings.ParserConnected;
   }

   /// <summary>
   /// Returns a short location label for the event's point. It returns "System" when no device is
   /// selected, the event is empty, the point cannot be found, the point type is unrecognized, or
   /// an error occurs.
   /// </summary>
   async Task<string> Where(DeviceEvent deviceEvent)
   {
      var callerinfo = nameof(Where);
      try
      {
         if (!HasSelectedDevice || deviceEvent.IsEmpty)
            return "System";
         // The device's local point cache is tried first. A miss is fetched from the device and
         // added to the device, so later events on that point avoid the round trip.
         var point = SelectedDevice.PointEngine.GetPoint(deviceEvent.PointId);
         if (point.IsEmpty)
         {
            point = await DeviceRepo.GetPointAsync(deviceEvent.PointId);
            if (point.IsEmpty)
            {
               LogWarning(callerinfo, Device: SelectedDevice, Message: $"Point {deviceEvent.PointId} not found");
               return "System";
            }
            SelectedDevice.AddPoint(point);
         }

         // Local inputs with reference numbers 11 to 13 map to IN1 to IN3, and any other reference
         // number maps to IN4. Unknown local outputs show the point id. A reader port shows its
         // direction only when the point is a ReaderPoint, and shows its id otherwise.
         return point.PointType switch
         {
            "LOCALTAMPER" => "TMP",
            "LOCALINPUT" => point.PointRefNo switch
            {
               11 => "IN1",
               12 => "IN2",
               13 => "IN3",
               _ => "IN4",
            },
            "LOCALOUTPUT" => point.PointRefNo switch
            {
               16 => "OC1",
               17 => "OC2",
               18 => "RLY",
               19 => "BUZ",
               _ => point.PointId.ToString(),
            },
            "ALARM" => "AlarmSvc",
            "ACCESS" => "AccSvc",
            "READERPORT" => point is ReaderPoint reader ? reader.ReaderDirection == (int)CardReaderDirection.In ? "CR-IN" : "CR-OUT" : point.PointId.ToString(),
            _ => "System",
         };
      }
      catch (Exception ex)
      {
         LogException(_logger, callerinfo, SelectedDevice, ex);
         // Errors are also recorded on the device, so they are visible beyond the log.
         SelectedDevice.AddError(ex);
         return "System";
      }
   }

   /// <summary>
   /// Masks with 0xFFF rather than EVENT_MASK. Type 144 uses CardCode as a primary/secondary flag,
   /// and 147 and 150 treat it as a packed IPv4 address. Otherwise the card holder's name is used
   /// if either name part is present, joined with a space, so a missing part leaves a leading or
   /// trailing space. Failing that, "site card" is shown when either code is non-zero, and an empty
   /// string otherwise.
   /// </summary>
   string Who(DeviceEvent deviceEvent)
   {
      const string callerinfo = nameof(Who);
      try
      {
         var eventType = (int)deviceEvent.EventType & 0x00000FFF;

         return eventType switch
         {
            144 => deviceEvent.CardCode == 0 ? DisplayStrings.Primary : DisplayStrings.Secondary,
            147 or 150 /* HOST_CONNECTED or HOST_CONNECTION_STARTING_SSL */ => GetIpAddress(deviceEvent.CardCode),
            _ => string.IsNullOrEmpty(deviceEvent.LastName) == false || string.IsNullOrEmpty(deviceEvent.FirstName) == false
                  ? deviceEvent.FirstName + " " + deviceEvent.LastName
                  : deviceEvent.SiteCode != 0 || deviceEvent.CardCode != 0 ? $"{deviceEvent.SiteCode} {deviceEvent.CardCode}" : string.Empty,
         };
      }
      catch (Exception ex)
      {
         LogException(_logger, callerinfo, SelectedDevice, ex);
         SelectedDevice.AddError(ex);
         return string.Empty;
      }
   }

   static string GetIpAddress(uint dword)
   {
      var oct1 = dword % 256;
      var t = dword >> 8;
      var oct2 = t % 256;
      t >>= 8;
      var oct3 = t % 256;
      var oct4 = (t >> 8) % 256;
      return $"{oct1}.{oct2}.{oct3}.{oct4}";
   }

   #endregion
}
