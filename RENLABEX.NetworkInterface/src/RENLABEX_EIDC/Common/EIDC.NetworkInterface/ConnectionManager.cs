/*
 * Fronts field devices, each passed in as a Gizmo, by sending every operation to a REST client, a
 * TCP commander, a registration service or a firmware handler. It often picks REST or TCP by the
 * device's IsPlus flag, and falls back from REST to TCP where REST returns nothing usable. Status
 * messages from the REST client, and from the firmware handler once a file send has started, pass
 * through OnStatusUpdateAsync and are raised again on this class's StatusUpdateAsync event,
 * together with messages the manager raises itself. Init(true) must run first to initialise the
 * REST client and wire its event, and Init(false) unwires both subscriptions. Methods with their
 * own try blocks log exceptions and return an empty or false result, except the file-save and
 * file-send methods, which log and rethrow. REST and TCP command catalogues are built on first
 * request and cached in fields.
 */
using Common.Library;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.ErrorLogging;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.EventHandlers;
using RENLABEX.EntityLayer.REST;
using RENLABEX.EntityLayer.REST.Interfaces;
using RENLABEX.EntityLayer.REST.Points;
using RENLABEX.EntityLayer.TCP;
using RENLABEX.Helper;
using RENLABEX.NetworkInterface.Interfaces;
using RENLABEX.WebInterface.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace RENLABEX.NetworkInterface
{
    /// <summary>
    /// Manages device connections and operations for EIDC+ devices, including REST and TCP communication
    /// </summary>
    public class ConnectionManager : CommonBase, IConnectionManager
    {
        #region Variables
        private ILogger<ConnectionManager> _logger;
        private IDeviceRestClient _restClient;
        private ITCPCommander _tcpCommander;
        private IRegistration _registration;
        private IFirmwareHandler _firmwareHandler;
        /// <summary>
        /// Records whether FirmwareHandler_StatusUpdate is subscribed to the firmware handler.
        /// AttachFirmwareEventHandler uses it to subscribe at most once, and Init(false) uses it to
        /// unsubscribe only what was actually added.
        /// </summary>
        private bool _firmwareEventWired = false;
        /// <summary>
        /// Cache of REST endpoints filtered for IsPlus devices. It is filled by
        /// GetRESTCommands(true) while it is still empty.
        /// </summary>
        private ICollection<EndpointDescriptor> _plusRESTCommands;
        /// <summary>
        /// Cache of REST endpoints filtered for devices that are not IsPlus. It is filled by
        /// GetRESTCommands(false) while it is still empty.
        /// </summary>
        private ICollection<EndpointDescriptor> _nonPlusRESTCommands;
        /// <summary>
        /// Cache of TCP endpoints built by reflection in GetTCPCommands.
        /// </summary>
        private ICollection<EndpointDescriptor> _tcpCommands;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ConnectionManager"/>.
        /// </summary>
        /// <param name="restClient">Provides the ability to execute the REST endpoints.</param>
        /// <param name="tcpCommander">Provides the ability to send requests via TCP.</param>
        public ConnectionManager(
            ILogger<ConnectionManager> logger,
            IDeviceRestClient restClient,
            ITCPCommander tcpCommander,
            IRegistration registration,
            IFirmwareHandler firmwareHandler)
        {
            // Collaborators are stored as given with no null checks, so a missing dependency only
            // shows up when it is first used.
            this._logger = logger;
            this._restClient = restClient;
            this._tcpCommander = tcpCommander;
            this._registration = registration;
            this._firmwareHandler = firmwareHandler;
            // Starting with empty lists lets the Count == 0 checks in GetRESTCommands and
            // GetTCPCommands see that a catalogue still has to be built.
            _plusRESTCommands = new List<EndpointDescriptor>();
            _nonPlusRESTCommands = new List<EndpointDescriptor>();
            _tcpCommands = new List<EndpointDescriptor>();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes the connection manager and its dependencies. Must be called before using any other methods.
        /// </summary>
        /// <param name="setObjects">
        /// True to initialize and subscribe to events; false for cleanup/unsubscribe.
        /// </param>
        /// <remarks>
        /// Once initialized with setObjects=true, the instance is considered operational
        /// and StatusUpdateAsync events will be raised for all operations.
        /// </remarks>
        public override void Init(bool setObjects)
        {
            // The flag goes to the base class and to the REST client before any subscription
            // changes, so the client is set up or torn down together with this manager.
            base.Init(setObjects);
            _logger.LogInformation("Initializing DeviceRestClient");
            _restClient.Init(setObjects);

            if (setObjects)
            {
                // Each Init(true) call adds the handler again, so two calls with no Init(false)
                // between them forward every REST status message twice.
                _restClient.StatusUpdateAsync += Client_StatusUpdate;
            }
            else
            {
                // Clean up events when disposing
                if (_firmwareEventWired)
                {
                    // The firmware handler is only subscribed once a certificate or firmware send
                    // has begun, so the flag decides whether there is anything to remove.
                    // Resetting it lets a later send subscribe again.
                    _firmwareHandler.StatusUpdateAsync -= FirmwareHandler_StatusUpdate;
                    _firmwareEventWired = false;
                }

                _restClient.StatusUpdateAsync -= Client_StatusUpdate;
            }
        }
        #endregion

        #region Events    
        /// <summary>
        /// Event fired when the underlying client reports a status update.
        /// </summary>
        public event StatusTextEventHandler? StatusUpdateAsync;

        /// <summary>
        /// Passes a firmware handler status message through OnStatusUpdateAsync to this class's
        /// subscribers. AttachFirmwareEventHandler subscribes it on demand.
        /// </summary>
        private async Task FirmwareHandler_StatusUpdate(object sender, StatusTextEventArgs e)
        {
            _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", "FirmwareHandler_StatusUpdate", e.Message);

            // Raising the event
            await this.OnStatusUpdateAsync(e.Message);
        }

        /// <summary>
        /// Passes a REST client status message through to this class's subscribers. Init subscribes
        /// and unsubscribes it.
        /// </summary>
        private async Task Client_StatusUpdate(object sender, StatusTextEventArgs e)
        {
            _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", "Client_StatusUpdate", e.Message);

            // Raising the event
            await this.OnStatusUpdateAsync(e.Message);
        }

        /// <summary>
        /// Raises StatusUpdateAsync by calling the subscribers one at a time and awaiting each
        /// before the next, so handlers never run concurrently. An exception from one handler skips
        /// the remaining handlers and reaches the caller.
        /// </summary>
        private async Task OnStatusUpdateAsync(string message)
        {
            _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", "OnStatusUpdateAsync", message);
            if (StatusUpdateAsync != null)
            {
                // The invocation list is walked because invoking a Task-returning multicast
                // delegate directly would only return the last handler's task. Walking the list
                // lets every handler's task be awaited.
                var receivers = StatusUpdateAsync.GetInvocationList();

                foreach (var receiver in receivers.Cast<StatusTextEventHandler>())
                {
                    await receiver(this, new StatusTextEventArgs(message));
                }
            }
            // This should make the method "Truly Async"
            await Task.Yield();
        }
        #endregion
        #region REST Endpoint Method        
        /// <inheritdoc/>
        public Task<bool> AddPointsAsync(List<IBasePoint> points, Gizmo gizmo)
        {
            // Passes straight through with no try block, so any exception from the REST client
            // reaches the caller.
            return _restClient.AddPointsAsync(points, gizmo);
        }

        /// <inheritdoc/>
        public async Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints, Gizmo gizmo)
        {
            return await _restClient.GetInputOutputListAsync(ioPoints, gizmo);
        }

        /// <inheritdoc/>
        public async Task<IBasePoint> GetPointAsync(int pointId, Gizmo gizmo)
        {
            string currentMethod = nameof(GetPointAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", currentMethod, pointId);

            try
            {
                var content = await _restClient.GetPointAsync(pointId, gizmo);

                // The REST client returns the raw response body. An empty or null body counts as a
                // failed lookup and is not parsed.
                if (string.IsNullOrEmpty(content))
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, "Response is blank for PointId", pointId);
                    return new BasePoint(false);
                }
                // The body is parsed as wrapped JSON that may hold several points, and only the
                // first is returned. An empty list counts as a failure and the raw content is
                // logged.
                var points = PointFactory.CreatePointsFromWrappedJson(content);

                if (points.Count == 0)
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, $"Unable to retrieve point from JSON response for PointId {pointId}", content);
                    return new BasePoint(false);
                }
                _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, points[0].ToString());

                return points[0];
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                // Any failure, including a parse exception, gives a BasePoint constructed with
                // false instead of throwing.
                return new BasePoint(false);
            }
        }

        /// <inheritdoc/>
        public async Task<bool> ResetPointEngineAsync(Gizmo gizmo)
        {
            return await _restClient.ResetPointEngineAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> ToggleInputAsync(InputOutput ioPoint, Gizmo gizmo)
        {
            return await _restClient.TogglePointAsync(ioPoint, gizmo);
        }

        /// <inheritdoc/>
        public async Task<NetworkInformation> GetNetworkInfoAsync(Gizmo gizmo)
        {
            string currentMethod = nameof(GetNetworkInfoAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₀🅳{{Device}}🅳", currentMethod, gizmo);

            try
            {
                CommandResponse response;
                // IsPlus devices are asked over REST first, and a non-empty result is returned at
                // once. An empty result falls through to the TCP path below, which non-Plus
                // devices always take.
                if (gizmo.IsPlus)
                {
                    var nicConfig = await _restClient.GetNetworkInformation(gizmo);

                    // On success the reply's IP address is replaced with the Gizmo's own IPAddress
                    // before it is wrapped.
                    if (nicConfig.IsEmpty == false)
                    {
                        // Successfully got a result
                        nicConfig.IPAddress = gizmo.IPAddress;

                        return new NetworkInformation(nicConfig);
                    }
                }
                // Unable to get a REST response or not a PLUS gizmo, getting it via TCP
                response = await _tcpCommander.SendAsync("GNI", gizmo);

                // A failed TCP send returns NetworkInformation(false) without logging here. The
                // request is GNI, and the reply must carry the NET command, compared
                // case-insensitively.
                if (!response.Success)
                {
                    return new NetworkInformation(false);
                }

                if (!response.ResponseCommand.Equals("NET", StringComparison.OrdinalIgnoreCase))
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, $"Response command ({response.ResponseCommand}) does not match expected (NET)", response);
                    return new NetworkInformation(false);
                }
                // The reply data is parsed into CmdNetworkInfo. As on the REST path, its IP
                // address is replaced with the Gizmo's before wrapping.
                CmdNetworkInfo ni = new CmdNetworkInfo(response.Data);
                ni.ThrowIfNull(nameof(ni));
                ni!.IPAddress = gizmo.IPAddress;

                return new NetworkInformation(ni);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                return new NetworkInformation(false);
            }
        }

        /// <inheritdoc/>
        public async Task<bool> SetNetworkInformation(NetworkInformation networkInformation, Gizmo gizmo)
        {
            string currentMethod = nameof(SetNetworkInformation);
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, networkInformation);

            try
            {
                // The device type alone chooses the transport: IsPlus devices get a NICConfig over
                // REST, others an SNI command over TCP. Neither path falls back to the other.
                if (gizmo.IsPlus)
                {
                    NICConfig nicConfig = new NICConfig(networkInformation);

                    return await _restClient.SetNetworkInformation(nicConfig, gizmo);
                }
                // Not a PLUS device so sending it via TCP
                else
                {
                    CmdNetworkInfo cni = new CmdNetworkInfo(networkInformation);
                    // FormatData renders the settings as the text body of the SNI command.
                    string body = cni.FormatData();

                    CommandResponse response = await _tcpCommander.SendAsync("SNI", body, gizmo);

                    if (!response.Success)
                    {
                        return false;
                    }

                    // A successful send is not enough. The reply command must equal the one
                    // CmdNetworkInfo expects, compared case-insensitively, or the update counts as
                    // failed.
                    if (!response.ResponseCommand.Equals(cni.ResponseCommand, StringComparison.OrdinalIgnoreCase))
                    {
                        _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, $"Response command ({response.ResponseCommand}) does not match expected ({cni.ResponseCommand})", response);
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads one event over TCP with the EVL command. GetEventsAsync uses it for its TCP path
        /// and as the fallback when REST lacks an event. Failures come back as a DeviceEvent built
        /// from an error message, never as exceptions.
        /// </summary>
        private async Task<DeviceEvent> GetEventAsync(int eventIndex, Gizmo gizmo)
        {
            string currentMethod = nameof(GetEventAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", currentMethod, eventIndex);

            try
            {
                // The event index wraps at 16000 on IsPlus devices and at 5000 on others. Negative
                // indices are clamped to 0 and larger ones wrapped by modulo, so index 5003 on a
                // non-Plus device becomes 3.
                int maxIndex = gizmo.IsPlus ? 16000 : 5000;

                if (eventIndex < 0)
                {
                    eventIndex = 0;
                }
                // Validate and correct the index if needed
                eventIndex = eventIndex % maxIndex;

                // Format the event ID in hexadecimal
                string data = eventIndex.ToString("X4");

                // The index is sent as four uppercase hex digits: 3 becomes 0003 and 4095 becomes
                // 0FFF. The largest possible wrapped index, 15999, still fits as 3E7F.
                CommandResponse response = await _tcpCommander.SendAsync("EVL", data, gizmo);

                if (!response.Success)
                {
                    // A failed send becomes an event carrying the commander's error message.
                    return new DeviceEvent(response.ErrorMessage);
                }

                // Replies with fewer than 46 data characters are logged as errors and returned as
                // error events instead of being parsed.
                if (response.Data.Length < 46)
                {
                    string message = string.Format(DisplayStrings.UnableToRetrieveEvent, eventIndex);
                    _logger.LogError($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, message, response);
                    return new DeviceEvent(message);
                }

                return new DeviceEvent(response);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                return new DeviceEvent(ex.Message);
            }
        }
        /// <inheritdoc/>
        public async Task<List<DeviceEvent>> GetEventsAsync(List<int> eventIds, bool useRestEndpoint, Gizmo gizmo)
        {
            string currentMethod = nameof(GetEventsAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₂⁰{{Param0}}⁰¹{{Param1}}¹", currentMethod, $"[{string.Join(", ", eventIds.ToArray())}]", useRestEndpoint);
            List<DeviceEvent> events = new List<DeviceEvent>();
            try
            {
                // The REST path fetches all requested events in one call. It then walks the IDs
                // from largest to smallest, using the REST record when it exists and is not empty,
                // and otherwise reading that one event over TCP.
                if (useRestEndpoint)
                {
                    EventDataList eventData = await _restClient.GetEventsAsync(eventIds, gizmo);
                    // The sorted list is a new list assigned to the parameter, so the caller's
                    // list is left as it was. With IDs 3, 9, 5 the loop visits 9, 5, 3, and the
                    // results come back in that order.
                    eventIds = eventIds
                        .Select(e => e)
                        .OrderByDescending(e => e)
                        .ToList();

                    foreach (var eventId in eventIds)
                    {
                        if (!eventData.Events.Any(e => e.EventId == eventId))
                        {
                            var newEvent = await GetEventAsync(eventId, gizmo);
                            events.Add(newEvent);
                        }
                        else
                        {
                            // If the REST data holds several records with the same ID, only the
                            // first is used.
                            var deviceEvent = new DeviceEvent(eventData.Events.First(e => e.EventId == eventId));

                            if (deviceEvent.IsEmpty)
                            {
                                var newEvent = await GetEventAsync(eventId, gizmo);
                                events.Add(newEvent);
                            }
                            else
                            {
                                events.Add(deviceEvent);
                            }
                        }
                    }
                }
                else
                {
                    //Old School way
                    foreach (int eventIndex in eventIds)
                    {
                        //Get the event with it's index
                        var deviceEvent = await GetEventAsync(eventIndex, gizmo);

                        // Every ID yields an entry, and failed reads are included as error events.
                        // This TCP path keeps the caller's order and sends one EVL request per ID.
                        events.Add(deviceEvent);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, but the events collected before it are still
                // returned, so the list can be shorter than eventIds.
                LogException(_logger, currentMethod, gizmo, ex);
            }

            return events;
        }

        /// <summary>
        /// Gets the most recent event index from the device
        /// </summary>
        /// <param name="gizmo">Target device</param>
        /// <returns>The most recent event index</returns>
        private async Task<int> GetNewestEventIndexAsync(Gizmo gizmo)
        {
            // FFFF is the EVR parameter for the newest index. GetEventIndexAsync also stores this
            // value on the Gizmo.
            return await GetEventIndexAsync(gizmo, "FFFF");
        }

        /// <summary>
        /// Gets the oldest event index from the device
        /// </summary>
        /// <param name="gizmo">Target device</param>
        /// <returns>The oldest event index</returns>
        private async Task<int> GetOldestEventIndexAsync(Gizmo gizmo)
        {
            // FFFE is the EVR parameter for the oldest index. Unlike FFFF, this value is not
            // stored on the Gizmo.
            return await GetEventIndexAsync(gizmo, "FFFE");
        }

        /// <param name="gizmo">Target device</param>
        /// <param name="parameters">Command parameters for the EVR command</param>
        private async Task<int> GetEventIndexAsync(Gizmo gizmo, string parameters)
        {
            string currentMethod = nameof(GetEventIndexAsync);
            try
            {
                // A failed send, a short reply and any exception all return 0, which callers
                // cannot tell apart from a real index of 0.
                CommandResponse response = await _tcpCommander.SendAsync("EVR", parameters, gizmo);

                if (!response.Success)
                {
                    return 0;
                }

                // The EventIndex is located at characters 12-15 (16 char string)
                if (!string.IsNullOrEmpty(response.Data) && response.Data.Length >= 16)
                {
                    // Characters 12 to 15 of the data are parsed as hex, so 1F40 in that position
                    // gives 8000.
                    int eventIndex = int.Parse(response.Data.AsSpan(12, 4), System.Globalization.NumberStyles.HexNumber);
                    if (parameters == "FFFF")
                    {
                        // Only the newest index is recorded on the Gizmo, under the
                        // DisplayStrings.NewestEventIndex key.
                        gizmo.Add(DisplayStrings.NewestEventIndex, eventIndex);
                    }

                    _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, eventIndex);
                    return eventIndex;
                }

                _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, "Response is blank or too short for EventIndex", response);
                return 0;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                return 0;
            }
        }

        /// <inheritdoc/>
        public async Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint, Gizmo gizmo)
        {
            string currentMethod = nameof(GetEventQueueInfoAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", currentMethod, useRestEndpoint);

            try
            {
                // REST is used only when at least one of its indices is non-zero. An all-zero
                // reply is treated as missing, and the queue is rebuilt from two EVR requests.
                if (useRestEndpoint)
                {
                    EventQueueInfo eventInfo = await _restClient.GetEventQueueInfoAsync(gizmo);

                    if (eventInfo.NewestIndex != 0 || eventInfo.OldestIndex != 0)
                    {
                        return eventInfo;
                    }
                }
                int newestEventIndex = await GetNewestEventIndexAsync(gizmo);
                int oldestEventIndex = await GetOldestEventIndexAsync(gizmo);

                int maxIndex = gizmo.IsPlus ? 16000 : 5000; // Max can depend on the device

                int numEvents = 0;
                // The index wraps around, so when the newest index is below the oldest the count
                // adds the wrap size. For a non-Plus device, newest 10 and oldest 4990 give 5000 +
                // 10 - 4990 = 20, while newest 300 and oldest 100 give 200.
                if (newestEventIndex >= oldestEventIndex)
                {
                    numEvents = newestEventIndex - oldestEventIndex;
                }
                else
                {
                    numEvents = maxIndex + newestEventIndex - oldestEventIndex;
                }

                return new EventQueueInfo(newestEventIndex, oldestEventIndex, numEvents);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                // Any failure returns a default-constructed EventQueueInfo.
                return new EventQueueInfo();
            }
        }

        /// <inheritdoc/>
        public async Task<DateTime> GetTimeAsync(Gizmo gizmo)
        {
            var timeResponse = await _restClient.GetTimeAsync(gizmo);
            // A null reply or null Time falls back to parsing DateTime.MinValue's own string form,
            // which gives DateTime.MinValue. A Time string that cannot be parsed throws to the
            // caller.
            return DateTime.Parse(timeResponse?.Time ?? DateTime.MinValue.ToString());
        }

        /// <inheritdoc/>
        public async Task<bool> SetTimeAsync(Gizmo gizmo)
        {
            return await _restClient.SetTimeAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> LockAsync(Gizmo gizmo)
        {
            return await _restClient.SetLockStatusAsync(LockState.Lock, gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> MomentaryUnlockAsync(Gizmo gizmo)
        {
            // A momentary unlock is an unlock followed 2.5 seconds later by a switch to
            // LockState.DigitalInput through RevertToScheduleAsync. If the unlock fails, the
            // revert is skipped and false is returned.
            bool success = await _restClient.SetLockStatusAsync(LockState.Unlock, gizmo);

            if (!success)
            {
                return false;
            }
            await Task.Delay(2500);

            // The overall result is that of the revert, so a successful unlock still reports false
            // if the revert fails.
            return await RevertToScheduleAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> RevertToScheduleAsync(Gizmo gizmo)
        {
            return await _restClient.SetLockStatusAsync(LockState.DigitalInput, gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> UnlockAsync(Gizmo gizmo)
        {
            return await _restClient.SetLockStatusAsync(LockState.Unlock, gizmo);
        }

        /// <inheritdoc/>
        public async Task<IOutboundParameters> GetHostedConfigAsync(Gizmo gizmo)
        {
            IOutboundParameters config;
            // IsPlus devices and others are read through different REST client methods, which
            // return their own IOutboundParameters results.
            if (gizmo.IsPlus)
            {
                config = await _restClient.GetHostedConfigPlusAsync(gizmo);
            }
            else
            {
                config = await _restClient.GetHostedConfig32Async(gizmo);
            }

            return config;
        }

        /// <inheritdoc/>
        public async Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo)
        {
            return await _restClient.SetHostedConfigAsync(config, gizmo);
        }

        /// <inheritdoc/>
        public async Task<IOutboundStatus> GetDeviceStatusAsync(Gizmo gizmo)
        {
            return await _restClient.GetDeviceStatusAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<string> GetDeviceIdAsync(Gizmo gizmo)
        {
            return await _restClient.GetDeviceIdAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<CommandResponse> GetMACAddressAsync(Gizmo gizmo)
        {
            // Reads the MAC address with a TCP QRY request carrying .MACADDR. The address, or
            // UNKNOWN on failure, is passed as the second CommandResponse argument, and the raw
            // reply as the third.
            const string parameter = ".MACADDR";
            var currentMethod = nameof(GetMACAddressAsync);

            CommandResponse response = new CommandResponse();

            string mac = string.Empty;

            var retryCount = 0;

            try
            {
                // An OverrideTimeout of 2000 is set on the Gizmo for this query. Every exit path,
                // including the finally block, sets it back to -1.
                gizmo.OverrideTimeout = 2000;
                _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅳{{Device}}🅳", currentMethod, (gizmo.IsPlus) ? "Device being queried for is PLUS" : "Device being queried for is 32", gizmo);
                response = await _tcpCommander.SendAsync("QRY", parameter, gizmo);

                // A 422 status on the first request is taken to mean the device is not EIDC+, and
                // the lookup ends with UNKNOWN. Only the retries below check for 404.
                if (response.StatusCode == 422)
                {
                    _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, "Received a 422 error requesting QUERY, suggesting this is NOT an EIDC+ device", response, gizmo);
                    return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                }

                if (!response.Success)
                {
                    return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                }

                // IsPlus devices may answer with the bare address: twelve characters once spaces
                // are removed, starting with the literal 0014E4. Such a reply is accepted at once,
                // with its spaces turned into dashes.
                if (!string.IsNullOrEmpty(response.RawResponse) && gizmo.IsPlus)
                {
                    var test = response.RawResponse.Replace(" ", string.Empty);
                    if (test.Length == 12 && test.StartsWith("0014E4", StringComparison.OrdinalIgnoreCase))
                    {
                        response.RawResponse = mac = response.RawResponse.Replace(' ', '-');
                        gizmo.OverrideTimeout = -1;
                        return new CommandResponse(true, mac, response.RawResponse);
                    }
                }

                // While the reply command is not HI!, up to three more QRY requests are sent 500
                // ms apart, so at most four in total. A 404 on any retry ends the lookup with
                // UNKNOWN.
                while (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase) && retryCount < 3)
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, $"Received invalid response (\"{response.ResponseCommand}\") when expecting QUERY response (\"HI!\"), retrying... (Attempt {retryCount + 1})", response, gizmo);
                    await Task.Delay(500);
                    response = await _tcpCommander.SendAsync("QRY", parameter, gizmo);
                    retryCount++;
                    if (response.StatusCode == 404)
                    {
                        _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, "Received a 404 error requesting QUERY, suggesting this is NOT an EIDC+ device", response, gizmo);
                        return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                    }
                }

                // Without a HI! reply, any device is still accepted here if the raw reply passes
                // the same twelve-character prefix test, with its spaces turned into dashes. Any
                // other reply fails.
                if (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase))
                {
                    // handle special case of older device versions for which the hello command responds
                    // not with a hello response but with the data we're looking for.
                    var proceed = true;
                    if (!string.IsNullOrEmpty(response.RawResponse))
                    {
                        var test = response.RawResponse.Replace(" ", string.Empty);
                        if (test.Length == 12 && test.StartsWith("0014E4", StringComparison.OrdinalIgnoreCase))
                        {
                            proceed = false;
                            response.RawResponse = response.RawResponse.Replace(' ', '-');
                        }
                    }

                    if (proceed)
                    {
                        _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, $"Response command (\"{response.ResponseCommand}\") does not match expected (\"HI!\")", response, gizmo);
                        return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                    }
                }

                // From here the raw reply must be at least 17 characters long. A shorter or empty
                // reply returns the response itself, marked unsuccessful.
                mac = response.RawResponse;

                if (string.IsNullOrEmpty(mac) || mac.Length < 17)
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, $"Invalid response from .MACADDR request at {gizmo.IPAddress}", string.IsNullOrEmpty(mac) ? "Empty String" : mac, gizmo);
                    response.Success = false;
                    return response;
                }

                // A reply of exactly 17 characters, such as AA BB CC DD EE FF, becomes
                // AA-BB-CC-DD-EE-FF. Replies over 24 characters use six characters at offset 18 of
                // Data instead, and lengths 18 to 24 are passed on unchanged.
                if (mac.Length == 17)
                {
                    mac = mac.Replace(' ', '-');
                }
                else if (mac.Length > 24)//older devices are 25+ (space count can vary, but the mac always appears at the end, so just take a subsection 
                {
                    mac = response.Data.Substring(18, 6).HexSerialToMACAddress();
                }

                gizmo.OverrideTimeout = -1;
                return new CommandResponse(true, mac, response.RawResponse);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                gizmo.OverrideTimeout = -1;

                // better than nothing returning a blank, no?
                return new CommandResponse(false, "UNKNOWN", response.RawResponse);
            }
            finally
            {
                // Whichever way the method exits, the finally block clears the Gizmo's timeout
                // override.
                gizmo.OverrideTimeout = -1;
            }
        }

        /// <inheritdoc/>
        public async Task<string> GetCardFormatAsync(Gizmo gizmo)
        {
            return await _restClient.GetCardFormatAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<QueryInfo> QueryAsync(Gizmo gizmo)
        {
            string currentMethod = nameof(QueryAsync);
            var retryCount = 0;
            try
            {
                // An unsuccessful first send gives an empty QueryInfo. After that, up to three
                // retries are sent 500 ms apart while the reply command is not HI!, and these
                // retries check only the command, not Success.
                CommandResponse response = await _tcpCommander.QueryAsync(gizmo);
                if (!response.Success)
                {
                    return new QueryInfo();
                }

                while (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase) && retryCount < 3)
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, $"Received invalid response (\"{response.ResponseCommand}\") when expecting QUERY response (\"HI!\"), retrying... (Attempt {retryCount + 1})", response, gizmo);
                    await Task.Delay(500);
                    response = await _tcpCommander.QueryAsync(gizmo);
                    retryCount++;
                }

                if (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase))
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲🅳{{Device}}🅳", currentMethod, $"Response command (\"{response.ResponseCommand}\") does not match expected (\"HI!\")", response, gizmo);
                    return new QueryInfo();
                }

                // The data of the HI! reply is parsed into QueryInfo. A reply still lacking HI!
                // after the retries gives an empty QueryInfo instead.
                return new QueryInfo(response.Data);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                // A failure also clears any timeout override on the Gizmo.
                gizmo.OverrideTimeout = -1;
                return new QueryInfo();
            }
        }

        /// <inheritdoc/>
        public async Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo)
        {
            return await _restClient.SetWebUserAsync(newPassword, gizmo);
        }

        /// <inheritdoc/>
        public async Task<RESTResponse> GenericRESTCallAsync(string command, string body, Gizmo gizmo)
        {
            // The string key is looked up in the cached catalogue for the Gizmo's type. An unknown
            // key passes an empty EndpointDescriptor on to the REST client.
            return await _restClient.GenericRESTCallAsync(GetRESTCommand(gizmo.IsPlus, command), body, gizmo);
        }

        /// <inheritdoc/>
        public async Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
        {
            return await _restClient.GenericRESTCallAsync(command, body, gizmo);
        }

        /// <inheritdoc/>
        public async Task<CommandResponse> GenericTCPCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
        {
            // Only the descriptor's Command text reaches the TCP commander, and no other
            // descriptor field is used here.
            return await _tcpCommander.SendAsync(command.Command, body, gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> AddScheduleAsync(Schedule sched, Gizmo gizmo)
        {
            string currentMethod = nameof(AddScheduleAsync);
            _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₁⁰{{Param0}}⁰", currentMethod, sched);

            CommandResponse response = new CommandResponse();

            try
            {
                // Only schedules with RecordID 1 or below are sent, as an ADS command. For any
                // other record nothing is sent, and the Success of the default-constructed
                // response is returned.
                if (sched.RecordID <= 1)
                {
                    UpdateScheduleRecord schedRecord = new UpdateScheduleRecord(sched);
                    string data = schedRecord.FormatData();

                    response = await _tcpCommander.SendAsync("ADS", data, gizmo);
                }
                // no RESTful endpoint for adding schedules (for now)
                return response.Success;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                return false;
            }
        }

        /// <inheritdoc/>
        public async Task<bool> AddWiegandFormatsAsync(List<WiegandFormatPointRecord> formats, Gizmo gizmo)
        {
            return await _restClient.AddWiegandFormatsAsync(formats, gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> RebootAsync(Gizmo gizmo)
        {
            return await _restClient.RebootAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> ResetDatabaseAsync(bool isManaged, Gizmo gizmo)
        {
            return await _restClient.ResetDatabaseAsync(isManaged, gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> ClearRecordsAsync(RecordTypes records, Gizmo gizmo)
        {
            var retVal = await _restClient.ClearRecordsAsync(records, gizmo);
        
            return retVal;
        }

        /// <inheritdoc/>
        public async Task<string> GetFirmwareVersionAsync(Gizmo gizmo)
        {
            return await _restClient.GetFirmwareVersionAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<ICollection<CertificateFile>> GetCertificateFilesAsync()
        {
            return await _registration.GetCertificateFilesAsync();
        }

        /// <inheritdoc/>
        public async Task<ICollection<FirmwareFile>> GetFirmwareFilesAsync()
        {
            return await _registration.GetFirmwareFilesAsync();
        }
        /// <inheritdoc/>
        public async Task<byte[]> GetFileFromRegistrationAsync(string filename, string url, bool isFirmware)
        {
            // A non-empty download is returned as it is. Otherwise a firmware- or
            // certificate-specific status message is raised and an empty array is returned, so
            // callers should test Length rather than null.
            byte[]? data = await _registration.FetchFileAsync(filename, url);
            if (data.Length > 0)
            {
                return data;
            }
            if (isFirmware)
            {
                await OnStatusUpdateAsync(DisplayStrings.UnableToDownloadFirmware);
            }
            else
            {
                await OnStatusUpdateAsync(DisplayStrings.UnableToDownloadCertificate);
            }
            return Array.Empty<byte>();
        }

        /// <inheritdoc/>
        public CertificateFile GetLocalCertificateFile(string filename)
        {
            return _firmwareHandler.ReadCertificateFile(filename);
        }

        /// <inheritdoc/>
        public FirmwareFile GetLocalFirmwareFile(string filename, string version = "")
        {
            string currentMethod = "GetLocalFirmwareFile";
            try
            {
                // ReadFirmwareFile loads the file into the firmware handler's own state, which
                // ToRecord then reads, so these calls must stay in this order on the same handler.
                // A false read or any exception gives an empty FirmwareFile.
                if (_firmwareHandler.ReadFirmwareFile(filename, version))
                {
                    return _firmwareHandler.ToRecord();
                }
                return new FirmwareFile();
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                return new FirmwareFile();
            }

        }
        /// <inheritdoc/>
        public void SaveCertificateToLocalFolder(CertificateFile certificate)
        {
            string currentMethod = "SaveCertificateToLocalFolder";
            try
            {
                // Exceptions are logged here and then rethrown, unlike the lookup methods, which
                // swallow them.
                _firmwareHandler.SaveToLocalFolder(certificate, false);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                throw;
            }
        }

        /// <inheritdoc/>
        public void SaveFirmwareToLocalFolder(FirmwareFile firmware)
        {
            string currentMethod = "SaveFirmwareToLocalFolder";
            try
            {
                // Same log-and-rethrow handling as the certificate save.
                _firmwareHandler.SaveToLocalFolder(firmware, false);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                throw;
            }
        }

        /// <inheritdoc/>
        public async Task<bool> SendCertificateAsync(CertificateFile certificate, Gizmo gizmo)
        {
            string currentMethod = nameof(SendCertificateAsync);
            try
            {
                // The firmware handler's status event is wired before sending so its progress
                // messages reach this class's subscribers. The certificate goes through the
                // firmware send path after conversion to a FirmwareFile.
                AttachFirmwareEventHandler();
                SendFileResults results = await _firmwareHandler.SendFirmwareAsync(certificate.ConvertToFirmwareFile(), gizmo);
                if (!results.Success)
                {
                    var message = string.Format(DisplayStrings.FailedToSendCertificate, gizmo);
                    _logger.LogError($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, message);
                    await OnStatusUpdateAsync(message);
                    await Task.Yield();
                    return false;
                }
                // When a refresh is needed it is sent, and true is returned whatever
                // RefreshCertAsync reports.
                if (results.RefreshCertNeeded)
                {
                    await OnStatusUpdateAsync(DisplayStrings.SendingRefreshCert);
                    await RefreshCertAsync(gizmo);
                    return true;
                }

                //NOTE: at the end of this, user will need to reboot to finish the certificate update.
                return results.Success;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                throw;
            }
        }

        /// <inheritdoc/>
        public async Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo)
        {
            string currentMethod = nameof(SendFirmwareAsync);
            try
            {
                // Wires the firmware handler's status messages before the transfer, as the
                // certificate path does.
                AttachFirmwareEventHandler();
                SendFileResults result = await _firmwareHandler.SendFirmwareAsync(firmware, gizmo);
                if (!result.Success)
                {
                    var message = string.Format(DisplayStrings.FailedToSendFirmware, gizmo);
                    _logger.LogError($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, message);
                    await OnStatusUpdateAsync(message);
                    await Task.Yield();
                    return result;
                }
                // A needed reflash is sent only after a successful transfer. Its own result is not
                // added to the returned SendFileResults.
                if (result.ReflashNeeded)
                {
                    await OnStatusUpdateAsync(DisplayStrings.SendingReflash);
                    await ReflashAsync(gizmo);
                }

                //NOTE: at the end of this, user will need to Reboot to finish the firmware update.
                return result;
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, gizmo, ex);
                throw;
            }
        }

        /// <inheritdoc/>
        public string HashFirmwareData(byte[] data)
        {
            return _firmwareHandler.HashData(data);
        }

        /// <inheritdoc/>
        public async Task<bool> WaitForRebootAsync(Gizmo gizmo)
        {
            string currentMethod = nameof(WaitForRebootAsync);
            // Waits a fixed 30 seconds, as thirty one-second delays, for the device to start
            // rebooting. It then polls the firmware version over REST until a reply containing a
            // pipe arrives, making at most maxTryCount polls.
            int maxTryCount = 20;

            // Initial wait for device to start rebooting
            for (var i = 0; i < 30; i++)
            {
                await Task.Delay(1000);
            }
            await OnStatusUpdateAsync(DisplayStrings.VigilStarted);

            bool connected = false;
            int tryCount = 1;

            string message = string.Empty;
            while (!connected)
            {
                if (tryCount > maxTryCount)
                {
                    _logger.LogWarning($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, $"Unable to establish a connection");
                    return false;    //not connect, not much else we can do here.
                }
                // tryCount is incremented here, before the message below is formatted, so the
                // shown attempt number is one above the polls already made. Because the counter
                // starts at 1, twenty polls run before the first check returns false.
                if (tryCount++ > maxTryCount)
                {
                    return false;
                }

                try
                {
                    message = string.Format(DisplayStrings.AttemptingConnection, tryCount, maxTryCount);
                    await OnStatusUpdateAsync(message);
                    _logger.LogInformation($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼", currentMethod, message);
                    var result = await _restClient.GetFirmwareVersionAsync(gizmo);

                    // A reply such as version|buildtime is split on the pipe, with the first part
                    // stored as FirmwareVersion and the second as BuildTime. A reply with fewer
                    // than two non-empty parts throws, and the general catch then ends the wait
                    // with false.
                    if (!string.IsNullOrEmpty(result) && result.Contains('|'))
                    {
                        var buffer = result.Split('|', StringSplitOptions.RemoveEmptyEntries);
                        gizmo.FirmwareVersion = buffer[0];
                        gizmo.BuildTime = buffer[1];

                        message = string.Format(DisplayStrings.DeviceAlertAndResponding, gizmo.FirmwareVersion);
                        await OnStatusUpdateAsync(message);
                        connected = true;
                    }
                    else
                    {
                        //TCP just not reconnected yet
                        await Task.Delay(1000);
                    }
                }
                catch (TimeoutException ex)//connection not yet reestablished
                {
                    // Timeouts are expected while the device restarts, so they are logged at debug
                    // level and polling continues after a one-second pause. Any other exception
                    // stops the wait.
                    _logger.LogDebug($"ⓜ{{CurrentMethod}}ⓜ₀🅼{{Message}}🅼🅲{{Content}}🅲", currentMethod, $"TimeoutException {tryCount} during polling", ex.Message);
                    await Task.Delay(1000);
                    await Task.Yield();
                }
                catch (Exception ex)
                {
                    LogException(_logger, currentMethod, gizmo, ex);
                    return false;
                }
            }
            return connected;
        }

        /// <inheritdoc/>
        public async Task<bool> ReflashAsync(Gizmo gizmo)
        {
            return await _restClient.ReflashAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<bool> RefreshCertAsync(Gizmo gizmo)
        {
            return await _restClient.RefreshCertAsync(gizmo);
        }

        /// <inheritdoc/>
        public async Task<GarbeniaLoginContract> LoginAsync(LoginData login)
        {
            return await _restClient.LoginAsync(login);
        }

        /// <inheritdoc/>
        public ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus)
        {
            // Populate _plusRESTCommands exactly once
            if (isPlus && _plusRESTCommands.Count == 0)
            {
                //these applied entirely to 32bit devices, and if not removed, could cause confusion
                var plusCommands = new List<EndpointDescriptor>();
                // Both caches use the same filter with isPlus fixed. For IsPlus, every command not
                // marked EIDC32Only is kept. For others, every command that is neither PlusOnly
                // nor Ignore is kept. Results are sorted by Key.
                plusCommands.AddRange
                (
                    _restClient.RESTCommandList
                        .Where(command => isPlus && !command.EIDC32Only || (!isPlus && !command.PlusOnly && !command.Ignore))
                        .OrderBy(command => command.Key)
                );
                // The list is rebuilt on every call while the filtered result is empty, because
                // emptiness is the only sign that the cache is unfilled.
                _plusRESTCommands = plusCommands;
            }
            
            // Populate _nonPlusRESTCommands exactly once
            if (!isPlus && _nonPlusRESTCommands.Count == 0)
            {
                //these applied entirely to 32bit devices, and if not removed, could cause confusion
                var nonPlusCommands = new List<EndpointDescriptor>();
                nonPlusCommands.AddRange
                (
                    _restClient.RESTCommandList
                        .Where(command => isPlus && !command.EIDC32Only || (!isPlus && !command.PlusOnly && !command.Ignore))
                        .OrderBy(command => command.Key)
                );
                _nonPlusRESTCommands = nonPlusCommands;
            }

            if (isPlus == false)
            {
                // The cached collection itself is returned, so any changes a caller makes to it
                // stay in this manager.
                return _nonPlusRESTCommands;
            }
            return _plusRESTCommands;
        }

        /// <inheritdoc/>
        public EndpointDescriptor GetRESTCommand(bool isPlus, string commandKey)
        {
            var commands = GetRESTCommands(isPlus);
            // Keys are matched case-insensitively and the first match wins. No match returns a
            // new, empty EndpointDescriptor rather than null.
            var command = commands.FirstOrDefault(cmd => cmd.Key.Equals(commandKey, StringComparison.OrdinalIgnoreCase));


            return command ?? new EndpointDescriptor();
        }

        /// <inheritdoc/>
        public ICollection<EndpointDescriptor> GetTCPCommands()
        {
            // Populate _tcpCommands exactly once
            if (_tcpCommands.Count == 0)
            {
                var tcpCommands = new List<EndpointDescriptor>();
                // Every public constant on Commands becomes a TCP endpoint. IsLiteral together
                // with not IsInitOnly selects const fields and leaves out static readonly ones,
                // and each FieldInfo becomes a descriptor, sorted by Key.
                tcpCommands.AddRange(
                    typeof(Commands).GetFields(BindingFlags.Static | BindingFlags.Public)
                        .Where(field => field.IsLiteral && !field.IsInitOnly)
                        .Select(fieldInfo => new EndpointDescriptor(fieldInfo))
                        .OrderBy(command => command.Key));
                _tcpCommands = tcpCommands;
            }

            return _tcpCommands;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Subscribes to the firmware handler's status event. The flag stops repeated sends from
        /// adding duplicate handlers until Init(false) unwires it.
        /// </summary>
        private void AttachFirmwareEventHandler()
        {
            if (_firmwareEventWired)
            {
                return;
            }
            _firmwareHandler.StatusUpdateAsync += FirmwareHandler_StatusUpdate;
            _firmwareEventWired = true;
        }
        #endregion
    }
}
