/*
 * Routes device operations to one of four injected collaborators: the REST client, the TCP
 * commander, the registration service or the firmware handler. Plus devices often use REST, with a
 * TCP fallback in places, while 32-bit devices use TCP. Each call takes a Gizmo that holds
 * connection state, flags such as IsPlus, RESTTimeout and Unauthorized, and collected errors.
 * Status text from the REST client and, once a send has started, from the firmware handler is
 * re-raised through this class's own StatusUpdateAsync. DiscoverDeviceAsync chains query, card
 * format, version, hosted config, network, status and point reads, reporting progress through
 * UpdateDeviceAsync. REST and TCP command lists are built once and cached in fields.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Library.Logging;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.REST;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using Connect.Models.TCP;
using Microsoft.Extensions.Logging;
using CmdNetworkInfo = Connect.Models.TCP.CmdNetworkInfo;
using RecordTypes = Connect.Models.Enums.RecordTypes;
using HostedConfig = Connect.Models.Entities.HostedConfig;
using NetworkInformation = Connect.Models.Entities.NetworkInformation;
using UpdateScheduleRecord = Connect.Models.TCP.UpdateScheduleRecord;
using Commands = Connect.Models.TCP.Commands;

namespace Connect.Comms;

/// <summary>
/// Handles all direct calls to Connect Plus devices via TCP and REST protocols.
/// Derived from CommsCommandBase, taking advantage of its constructor for standard logging and settings retrieval.
/// </summary>
/// <inheritdoc />
/// <remarks>
/// Constructor use the standard IHostLogger to create loggers for the derived class, then uses those loggers to create class instances for the
/// command modules used by this class.
/// This allows commands modules to be injected for proper unit testing of the module while in isolation from the device.
/// </remarks>
public sealed class ConnectionManager(ILogger<ConnectionManager> logger, IDeviceRestClient restCommander, ITCPCommander tcpCommander,
    IRegistration registration, IFirmwareHandler firmwareHandler) : CommsCommandBase(logger), IConnectionManager
{
    #region Logging

    /// <summary>
    /// The primary-constructor parameters are copied into mutable fields, and the methods below use
    /// these fields rather than the parameters.
    /// </summary>
    private ILogger<ConnectionManager> _commsCommandLogger = logger;
    private IDeviceRestClient _restCommander = restCommander;
    private ITCPCommander _tcpCommander = tcpCommander;
    private IRegistration _registration = registration;
    private IFirmwareHandler _firmwareHandler = firmwareHandler;
    /// <summary>
    /// Lazily built caches for GetRESTCommands and GetTCPCommands. A Count of zero means "not built
    /// yet", so a filter that yields no entries is rebuilt on every call.
    /// </summary>
    private ICollection<EndpointDescriptor> _plusRESTCommands = [];
    private ICollection<EndpointDescriptor> _nonPlusRESTCommands = [];
    private ICollection<EndpointDescriptor> _tcpCommands = [];

    #endregion

    #region Overrides - Initialization

    /// <inheritdoc />
    public override void Init(bool setObjects)
    {
        // Base initialisation runs before the REST client's Init so that the base logging and
        // settings are ready before anything logs through them.
        base.Init(setObjects);
        LogInformation("Initializing DeviceRestClient");
        _restCommander.Init(setObjects);

        // Init(true) subscribes to the REST client's status and Init(false) removes it. Each
        // Init(true) adds one more subscription, so calls should pair with Init(false).
        if (setObjects)
        {
            _restCommander.StatusUpdateAsync += Client_StatusUpdate;
        }
        else
        {
            // The firmware subscription is made lazily by AttachFirmwareEventHandler. The flag
            // lets teardown remove it only if it was actually added, and clearing the flag lets a
            // later send wire it again.
            if (_firmwareEventWired)
            {
                _firmwareHandler.StatusUpdateAsync -= FirmwareHandler_StatusUpdate;
                _firmwareEventWired = false;
            }
            _restCommander.StatusUpdateAsync -= Client_StatusUpdate;
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// See <see cref="CommsCommandBase"/>
    /// </summary>
    public new event StatusTextEventHandler? StatusUpdateAsync;

    /// <summary>
    /// See <see cref="ICommsCommandBase"/>
    /// </summary>
    public new event UpdateDeviceEventHandler? UpdateDeviceAsync;

    #endregion

    #region Event Handlers

    /// <summary>
    /// Set by AttachFirmwareEventHandler and cleared by Init(false). It keeps
    /// FirmwareHandler_StatusUpdate attached at most once, so each firmware message is forwarded
    /// once.
    /// </summary>
    private bool _firmwareEventWired;

    /// <summary>
    /// Do not use this handler unless the command you're calling sends firmware to a device.
    /// Forwards status updates from the Firmware Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async Task FirmwareHandler_StatusUpdate(object? sender, StatusTextEventArgs e)
    {
        LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(FirmwareHandler_StatusUpdate), e.Message);
        // The message text is forwarded and the original sender is dropped. Subscribers see this
        // ConnectionManager as the sender.
        await OnStatusUpdateAsync(e.Message);
    }

    /// <summary>
    /// Forwards status updates from the client
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async Task Client_StatusUpdate(object? sender, StatusTextEventArgs e)
    {
        LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Client_StatusUpdate), e.Message);
        // Same forwarding as the firmware handler, for messages raised by the REST client while
        // any REST call runs.
        await OnStatusUpdateAsync(e.Message);
    }

    /// <summary>
    /// Event handler for propagation of status updates
    /// </summary>
    /// <param name="message">The message to propagate</param>
    /// <returns></returns>
    private async Task OnStatusUpdateAsync(string message)
    {
        LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(OnStatusUpdateAsync), message);
        // Invoking a multicast delegate that returns Task directly would hand back only the last
        // handler's Task. Walking the invocation list awaits every subscriber in turn, so handlers
        // run one after another in subscription order.
        if (StatusUpdateAsync != null)
        {
            var handlers = StatusUpdateAsync.GetInvocationList();

            foreach (var handler in handlers.Cast<StatusTextEventHandler>())
            {
                // A new StatusTextEventArgs is made for each handler, so one subscriber changing
                // its args cannot affect the next.
                await handler.Invoke(this, new StatusTextEventArgs(message));
            }
        }

        // Task.Yield runs even when there are no subscribers, so the caller always resumes
        // asynchronously after raising the event.
        await Task.Yield();
    }

    /// <summary>
    /// Event handler for propagation of status updates
    /// </summary>
    /// <param name="device">Device to pass along.</param>
    /// <returns></returns>
    private async Task OnUpdateDeviceAsync(Device device)
    {
        // Same sequential pattern as OnStatusUpdateAsync. The same Device instance is passed to
        // every handler, so their changes to it are shared.
        if (UpdateDeviceAsync != null)
        {
            var handlers = UpdateDeviceAsync.GetInvocationList();

            foreach (var handler in handlers.Cast<UpdateDeviceEventHandler>())
            {
                await handler.Invoke(this, new DeviceEventArgs(device));
            }
        }

        await Task.Yield();
    }

    #endregion

    #region Normal Methods

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.AddPointsAsync"/>
    /// </summary>
    public Task<bool> AddPointsAsync(List<IBasePoint> points, Gizmo gizmo)
    {
        // Thin pass-throughs like this one leave error handling and logging to the REST client.
        return _restCommander.AddPointsAsync(points, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetInputOutputListAsync"/>
    /// </summary>
    public async Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints, Gizmo gizmo)
    {

        return await _restCommander.GetInputOutputListAsync(ioPoints, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetPointAsync"/>
    /// </summary>
    public async Task<IBasePoint> GetPointAsync(int pointId, Gizmo gizmo)
    {
        var currentMethod = nameof(GetPointAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, pointId);
        try
        {
            // The REST client returns raw JSON text. An empty string is treated as "no point"
            // rather than as an error, and the Gizmo is not marked.
            var response = await _restCommander.GetPointAsync(pointId, gizmo);
            if (string.IsNullOrEmpty(response))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                    "Response is blank for PointId", pointId);
                return new BasePoint(true);
            }

            // The response is a wrapped JSON array that may hold several points. Only the first is
            // returned, which matches a request for a single pointId.
            var points = PointFactory.CreatePointsFromWrappedJson(response);
            if (points.Count == 0)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                    $"Unable to retrieve point from JSON response for PointId {pointId}", response);
                // new BasePoint(true) is the failure value on every exit path; DiscoverDeviceAsync
                // detects it through IsEmpty.
                return new BasePoint(true);
            }

            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"{points[0]}");
            return points[0];
        }
        catch (Exception ex)
        {
            // Exceptions are recorded on the Gizmo so later checks of gizmo.ErrorMessage in
            // DiscoverDeviceAsync can report them, and are then swallowed.
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return new BasePoint(true);
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.ResetPointEngineAsync"/>
    /// </summary>
    public async Task<bool> ResetPointEngineAsync(Gizmo gizmo)
    {

        return await _restCommander.ResetPointEngineAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.ToggleInputAsync"/>
    /// </summary>
    public async Task<bool> ToggleInputAsync(InputOutput ioPoint, Gizmo gizmo)
    {

        return await _restCommander.TogglePointAsync(ioPoint, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetNetworkInfoAsync"/>
    /// </summary>
    public async Task<NetworkInformation> GetNetworkInfoAsync(Gizmo gizmo)
    {
        var currentMethod = nameof(GetNetworkInfoAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₀🅳{Device}🅳", currentMethod, gizmo);

        try
        {
            // For Plus devices REST is tried first. An empty REST result does not return; it falls
            // through to the TCP "GNI" path below, so the TCP path also serves as the Plus
            // fallback.
            if (gizmo.IsPlus)
            {
                var response = await _restCommander.GetNetworkInformation(gizmo);
                if (!response.IsEmpty)
                {
                    // The IP address is overwritten with the one the Gizmo connected to, on both
                    // the REST and TCP paths, regardless of what the device reported.
                    response.IPAddress = gizmo.IPAddress;
                    return new NetworkInformation(response);
                }
            }

            // A failed send returns at once without logging here, since the TCP commander is the
            // layer that sees the failure.
            var tcpResponse = await _tcpCommander.SendAsync("GNI", gizmo);
            if (!tcpResponse.Success)
                return new NetworkInformation(true);

            // A reply whose command is not "NET" (case-insensitive) is rejected even when the send
            // succeeded, so a stray reply to another command is not parsed as network data.
            if (!tcpResponse.ResponseCommand.Equals("NET",
                    StringComparison.OrdinalIgnoreCase))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                    $"Response command ({tcpResponse.ResponseCommand}) does not match expected (NET)", tcpResponse);
                return new NetworkInformation(true);
            }

            var data = tcpResponse.Data;
            // CmdNetworkInfo parses the plain-text payload. The null check follows the constructor
            // call and stops processing if the result is null.
            var ni = new CmdNetworkInfo(data);
            NullableExtensions.ThrowIfNull(ni, nameof(ni));
            ni.IPAddress = gizmo.IPAddress;
            return new NetworkInformation(ni);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return new NetworkInformation(true);
        }
    }

    /// <summary>
    /// Set the network information on the target device using the <see cref="NetworkInformation"/> as the pipeline.
    /// </summary>
    /// <param name="networkInformation">The pipeline containing the new information.</param>
    /// <param name="gizmo">The Device we're talking to</param>
    /// <returns>True/False Configured</returns>
    public async Task<bool> SetNetworkInformation(NetworkInformation networkInformation, Gizmo gizmo)
    {
        var currentMethod = nameof(SetNetworkInformation);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, networkInformation);

        try
        {
            if (gizmo.IsPlus)
            {
                // For Plus devices, send the network information as a NIC configuration via REST
                var nicConfig = new NICConfig(networkInformation);
                // The shared NetworkInformation is converted to a NIC configuration and the REST
                // client's bool is returned as is; no response-command check applies on this path.
                return await _restCommander.SetNetworkInformation(nicConfig, gizmo);
            }

            // For 32-bit devices, serialize CmdNetworkInfo to plain text and send via TCP
            var ni = new CmdNetworkInfo(networkInformation);
            // The request body is the text that CmdNetworkInfo.FormatData builds. The expected
            // reply command comes from the same object, so request and check stay in step.
            var tcpRequestNetInfo = ni.FormatData();
            var response = await _tcpCommander.SendAsync("SNI", tcpRequestNetInfo, gizmo);
            if (!response.Success)
                return false;

            // A send that succeeds but gets a reply with a different command name counts as
            // failure, which lets the caller tell "no reply" and "wrong reply" apart only through
            // the log.
            if (!response.ResponseCommand.Equals(ni.ResponseCommand, StringComparison.OrdinalIgnoreCase))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", nameof(SetNetworkInformation),
                    $"Response command ({response.ResponseCommand}) does not match expected ({ni.ResponseCommand})", response);
                return false;
            }

            return true;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, nameof(SetNetworkInformation), gizmo, ex);
            return false;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetEventAsync"/>
    /// </summary>
    private async Task<DeviceEvent> GetEventAsync(int eventIndex, Gizmo gizmo)
    {
        var currentMethod = nameof(GetEventAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, eventIndex);
        try
        {
            // The event ring holds 16000 slots on Plus devices and 5000 on others.
            // GetEventQueueInfoAsync uses the same limits for its wrap-around count.
            var limit = gizmo.IsPlus ? 16000 : 5000;
            if (eventIndex < 0)
                eventIndex = 0;
            // Negative indexes become 0, then the index wraps into the ring. Example: on Plus,
            // 16005 becomes 5 and is sent as "0005"; on a 32-bit device, 5000 becomes 0 and is
            // sent as "0000".
            eventIndex %= limit;
            // Four uppercase hex digits, zero padded: 255 gives "00FF" and 15999 gives "3E7F".
            // Every index the modulo allows fits in four digits.
            var hexIndex = eventIndex.ToString("X4");
            var response = await _tcpCommander.SendAsync("EVL", hexIndex, gizmo);
            if (!response.Success)
                return new DeviceEvent(response.ErrorMessage);

            // Payloads shorter than 46 characters are not parsed. They produce an error
            // DeviceEvent with the formatted message instead.
            if (response.Data.Length >= 46)
                return new DeviceEvent(response);

            var errMessage = string.Format(DisplayStrings.UnableToRetrieveEvent, eventIndex);
            LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, errMessage, response);
            return new DeviceEvent(errMessage);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            // Failures return a DeviceEvent built from a message rather than throwing, so
            // GetEventsAsync always gets one entry per requested index.
            return new DeviceEvent(ex.Message);
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetEventsAsync"/>
    /// </summary>
    public async Task<List<DeviceEvent>> GetEventsAsync(List<int> eventIds, bool useRestEndpoint, Gizmo gizmo)
    {
        var currentMethod = nameof(GetEventsAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, $"[{string.Join(", ", eventIds)}]",
            useRestEndpoint);
        var eventList = new List<DeviceEvent>();
        try
        {
            DeviceEvent? evt;
            // On the REST path one bulk request fetches all IDs. Any ID missing from the reply, or
            // whose converted event is empty, is fetched one at a time over TCP through
            // GetEventAsync.
            if (useRestEndpoint)
            {
                var restResponse = await _restCommander.GetEventsAsync(eventIds, gizmo);
                // Only the REST path reorders: results come back newest ID first. The TCP-only
                // path below keeps the caller's order.
                eventIds = eventIds.Select(e => e).OrderByDescending(e => e).ToList();

                foreach (var eventId in eventIds)
                {
                    if (!restResponse.Events.Any(e => e.EventId == eventId))
                    {
                        evt = await GetEventAsync(eventId, gizmo);
                        eventList.Add(evt);
                        continue;
                    }

                    // First takes one match if the device returned duplicates for an ID; any later
                    // duplicates are ignored.
                    evt = new DeviceEvent(restResponse.Events.First(e => e.EventId == eventId));
                    if (evt.IsEmpty)
                    {
                        evt = await GetEventAsync(eventId, gizmo);
                        eventList.Add(evt);
                        continue;
                    }

                    eventList.Add(evt);
                }

                return eventList;
            }

            // Each index costs one TCP round trip, so a long list means many sequential sends.
            foreach (var eventIndex in eventIds)
            {
                evt = await GetEventAsync(eventIndex, gizmo);
                eventList.Add(evt);
            }
        }
        catch (Exception ex)
        {
            // An exception ends the loop. Events already fetched stay in the returned list, so
            // callers may get fewer entries than IDs requested.
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
        }

        return eventList;
    }

    /// <summary>
    /// Send the EVR command with an "FFFF" to retrieve the newest/latest event index.
    /// </summary>
    /// <param name="gizmo">Device we're speaking to.</param>
    /// <returns>Integer representing the largest index that can be used in the GetEvent command.</returns>
    private async Task<int> GetNewestEventIndexAsync(Gizmo gizmo)
    {
        // "FFFF" and "FFFE" are the EVR arguments this class sends for newest and oldest; both are
        // read by GetEventIndexAsync.
        return await GetEventIndexAsync(gizmo, "FFFF");
    }

    /// <summary>
    /// Send the EVR command with an "FFFE" to retrieve the oldest event index.
    /// </summary>
    /// <param name="gizmo">Device we're speaking to.</param>
    /// <returns>Integer representing the smallest index that can be used in the GetEvent command.</returns>
    private async Task<int> GetOldestEventIndexAsync(Gizmo gizmo)
    {
        return await GetEventIndexAsync(gizmo, "FFFE");
    }

    /// <summary>
    /// Retrieve the event index regardless of which argument it is.
    /// </summary>
    /// <param name="gizmo">Device we're speaking to.</param>
    /// <param name="parameters">The parameters used to retrieve newest or oldest item.</param>
    /// <returns>Integer value representing the smallest or largest index that can be used in the GetEvent command.</returns>
    private async Task<int> GetEventIndexAsync(Gizmo gizmo, string parameters)
    {
        var currentMethod = nameof(GetEventIndexAsync);
        try
        {
            var response = await _tcpCommander.SendAsync("EVR", parameters, gizmo);
            if (!response.Success)
                return 0;

            // The index sits at characters 12–15 of the payload, so at least 16 characters are
            // needed. Shorter or empty data yields 0 with a warning.
            if (!string.IsNullOrEmpty(response.Data) && response.Data.Length >= 16)
            {
                // The four characters are parsed as hex with no prefix. Example: "3E7F" there
                // gives 15999. Non-hex characters throw, and the catch returns 0.
                var index = int.Parse(response.Data.AsSpan(12, 4), NumberStyles.HexNumber);
                // Only the newest index is stored on the Gizmo under NewestEventIndex; the oldest
                // is returned but not stored.
                if (parameters == "FFFF")
                    gizmo.Add(DisplayStrings.NewestEventIndex, index);
                LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, index);
                return index;
            }

            LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
                "Response is blank or too short for EventIndex", response);
            // 0 is the failure value on every path, and it is also a valid index, so callers
            // cannot tell failure from an index of 0.
            return 0;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return 0;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetEventQueueInfoAsync"/>
    /// </summary>
    public async Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint, Gizmo gizmo)
    {
        var currentMethod = nameof(GetEventQueueInfoAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, useRestEndpoint);
        try
        {
            if (useRestEndpoint)
            {
                var restReply = await _restCommander.GetEventQueueInfoAsync(gizmo);
                // A REST reply with both indexes 0 is taken as "no data" and falls through to the
                // two TCP EVR queries.
                if (restReply.NewestIndex != 0 || restReply.OldestIndex != 0)
                    return restReply;
            }

            // Newest is read before oldest, two separate sends. If events arrive between them, the
            // pair is not a single snapshot.
            var newestIndex = await GetNewestEventIndexAsync(gizmo);
            var oldestIndex = await GetOldestEventIndexAsync(gizmo);

            var limit = gizmo.IsPlus ? 16000 : 5000;
            var eventCount = 0;
            // When the ring has wrapped, oldest is above newest. Example on Plus: newest 10,
            // oldest 15990, so the count is 16000 − 15990 + 10 = 20. Without wrap, newest 120 and
            // oldest 20 gives 100.
            if (newestIndex >= oldestIndex)
                eventCount = newestIndex - oldestIndex;
            else
                eventCount = limit - oldestIndex + newestIndex;

            return new EventQueueInfo(newestIndex, oldestIndex, eventCount);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return new EventQueueInfo(true);
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetTimeAsync"/>
    /// </summary>
    public async Task<DateTime> GetTimeAsync(Gizmo gizmo)
    {
        var response = await _restCommander.GetTimeAsync(gizmo);
        // An empty time string returns DateTime.MinValue as the "no time" value, not an exception.
        var dateTimeString = response.Time;
        if (string.IsNullOrEmpty(dateTimeString))
            return DateTime.MinValue;

        // DateTime.Parse uses the current culture, and a string it cannot read throws to the
        // caller, since this method has no catch.
        return DateTime.Parse(dateTimeString);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SetTimeAsync"/>
    /// </summary>
    public async Task<bool> SetTimeAsync(Gizmo gizmo)
    {
        return await _restCommander.SetTimeAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.LockAsync"/>
    /// </summary>
    public async Task<bool> LockAsync(Gizmo gizmo)
    {
        return await _restCommander.SetLockStatusAsync(LockState.Locked, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.MomentaryUnlockAsync"/>
    /// </summary>
    public async Task<bool> MomentaryUnlockAsync(Gizmo gizmo)
    {
        // If the unlock fails, the method returns at once and no revert is sent, so the door stays
        // in whatever state it had.
        if (!await _restCommander.SetLockStatusAsync(LockState.Unlocked, gizmo))
            return false;

        // The door stays unlocked for 2.5 seconds, then goes back to LockState.Normal through
        // RevertToScheduleAsync. The result is that revert's success.
        await Task.Delay(2500);
        return await RevertToScheduleAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.RevertToScheduleAsync"/>
    /// </summary>
    public async Task<bool> RevertToScheduleAsync(Gizmo gizmo)
    {
        return await _restCommander.SetLockStatusAsync(LockState.Normal, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.UnlockAsync"/>
    /// </summary>
    public async Task<bool> UnlockAsync(Gizmo gizmo)
    {
        return await _restCommander.SetLockStatusAsync(LockState.Unlocked, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetHostedConfigAsync"/>
    /// </summary>
    public async Task<IHostedConfigParameters>
        GetHostedConfigAsync(Gizmo gizmo)
    {
        // Plus and 32-bit devices use different REST calls for hosted config, and both return the
        // same interface.
        Connect.Models.REST.Interfaces.IHostedConfigParameters response;
        if (gizmo.IsPlus)
        {
            response = await _restCommander.GetHostedConfigPlusAsync(gizmo);
        }
        else
        {
            response = await _restCommander.GetHostedConfig32Async(gizmo);
        }

        return response;
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SetHostedConfigAsync"/>
    /// </summary>
    public async Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo)
    {

        return await _restCommander.SetHostedConfigAsync(config, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetDeviceStatusAsync"/>
    /// </summary>
    public async Task<IDeviceStatus> GetDeviceStatusAsync(Gizmo gizmo)
    {

        return await _restCommander.GetDeviceStatusAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.DiscoverDeviceAsync"/>
    /// Calling this method automatically updates the UI with device connection progress.
    /// See <see cref="UpdateProgressBarAsync"/>.
    /// </summary>
    public async Task<bool> DiscoverDeviceAsync(Device device)
    {
        var currentMethod = nameof(DiscoverDeviceAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, device);
        var gizmo = device.Gizmo;

        try
        {
            // The password is copied from the Gizmo onto the Device before any call, so progress
            // events raised later carry it on the device.
            device.Password = gizmo.GetPassword();
            // ------Progress = 21-----
            await UpdateProgressBarAsync(device, DiscoveryProgress.QueryStart);

            // QueryAsync reports QueryStart and QueryEnd itself, so progress moves within this
            // step too. An empty result marks TCP as failing below.
            var queryResponse = await QueryAsync(device);
            if (!queryResponse.IsEmpty)
            {
                var snString = queryResponse.SerialNumber.ToString();
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Serial Number reported",
                    snString);
                // A reported serial of "0" is ignored. Serial and MAC are only filled when still
                // unknown, so values already on the device are kept.
                if (snString != "0")
                {
                    if (Global.IsUnknown(device.SerialNumber))
                        device.SerialNumber = snString;
                    // The MAC is derived from device.SerialNumber, not from snString. A stored
                    // serial above 16777215, or one that is not numeric, throws here and ends
                    // discovery through the catch, which returns false.
                    if (Global.IsUnknown(device.MACAddress))
                        device.MACAddress = ConvertSerialToMACAddress(ulong.Parse(device.SerialNumber));
                }
                else
                {
                    LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod,
                        "Invalid serial number reported, keeping converted value.");
                }

                // This sets a firmware version from TCP data; the REST version read later replaces
                // it when that call returns a "version|buildtime" string.
                if (queryResponse.BoardCount == 2) // Board 1 = MAIN, Board 2 = CPU. 
                    device.FirmwareVersion = $"{queryResponse.Boards[0]}.{queryResponse.BuildNumber}";

                await OnUpdateDeviceAsync(device);
            }
            else
            {
                // Only TCP is marked failing here. Discovery goes on, and the REST steps below
                // still run.
                device.TCPCommandsFailing = true;
                await OnUpdateDeviceAsync(device);
            }

            // ------Progress = 41-----
            await UpdateProgressBarAsync(device, DiscoveryProgress.CardFormatStart);

            var cardFormatResponse = await GetCardFormatAsync(gizmo);
            if (!string.IsNullOrEmpty(cardFormatResponse))
            {
                // A card format of "short" (any case) means managed; any other non-empty value
                // means unmanaged. The value is also stored on the device's property bag under
                // "IsManaged".
                device.IsManaged = string.Equals(cardFormatResponse, "short", StringComparison.OrdinalIgnoreCase);
                device.Add("IsManaged", device.IsManaged);

                // A PlusSerial connection state together with a card format answer is treated as
                // the first attempt succeeding with the serial-number password.
                if (gizmo.State == ConnectionType.PlusSerial) // meaning this is the first connection attempt
                    device.SerialNumberPassword = true;
            }
            else
            {
                // An empty card format on an Unauthorized Gizmo is the only case that returns
                // false without an exception. The finally block sends Complete progress again
                // after the one here.
                if (gizmo.Unauthorized)
                {
                    device.Unauthorized = true;
                    await OnStatusUpdateAsync(DisplayStrings.InvalidDevicePassword);
                    device.SetErrorState(DisplayStrings.InvalidDevicePassword);
                    await OnUpdateDeviceAsync(device);
                    await UpdateProgressBarAsync(device, DiscoveryProgress.Complete);
                    return false;
                }

                await OnStatusUpdateAsync(DisplayStrings.ManagedStatusFailed);
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "GetCardFormat is blank");
                // A timeout only sets the error text. RESTCommandsFailing is set only when there
                // is an error message and no timeout, and that flag is what skips the later REST
                // steps.
                if (gizmo.RESTTimeout)
                    device.SetErrorState(DisplayStrings.NotRespondingREST);
                else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                {
                    device.SetErrorState(gizmo.ErrorMessage);
                    device.RESTCommandsFailing = true;
                }
            }

            // ------Progress = 50-----
            await UpdateProgressBarAsync(device, DiscoveryProgress.CardFormatEnd);

            // Once RESTCommandsFailing is set, the version, hosted config, status and point steps
            // are all skipped, but network info below may still run.
            if (!device.RESTCommandsFailing)
            {
                // ------Progress = 51-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.VersionStart);

                var versionAndBuildTime = await GetFirmwareVersionAsync(gizmo);
                // The REST reply is expected as "version|buildtime". Example: "1.2.3|build" sets
                // FirmwareVersion to "1.2.3" and BuildTime to "build". A reply without '|' keeps
                // any version taken from the query.
                if (!string.IsNullOrEmpty(versionAndBuildTime) && versionAndBuildTime.Contains('|'))
                {
                    var versionParts = versionAndBuildTime.Split('|', StringSplitOptions.RemoveEmptyEntries);
                    device.FirmwareVersion = versionParts[0];
                    device.BuildTime = versionParts[1];
                }

                // "0.0.0" counts as missing, as does an empty version. MissingFWVersion is set,
                // but RESTCommandsFailing is not, so later REST steps still run.
                if (string.IsNullOrEmpty(device.FirmwareVersion) || device.FirmwareVersion == "0.0.0")
                {
                    await OnStatusUpdateAsync(DisplayStrings.FirmwareRequestFailed);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "FirmwareVersion is 0.0.0");
                    device.MissingFWVersion = true;
                    if (gizmo.RESTTimeout)
                        device.SetErrorState(DisplayStrings.NotRespondingREST);
                    else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                        device.SetErrorState(gizmo.ErrorMessage);
                }

                // ------Progress = 60-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.VersionEnd);
            }

            if (!device.RESTCommandsFailing)
            {
                // ------Progress = 61-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.HostedConfigStart);

                // GetHostedConfigAsync picks the Plus or 32-bit REST call from gizmo.IsPlus.
                var outConfigResponse = await GetHostedConfigAsync(gizmo);
                if (!outConfigResponse.IsEmpty)
                {
                    device.HostedConfig.Load(outConfigResponse);
                }
                else
                {
                    await OnStatusUpdateAsync(DisplayStrings.HostedConfigFailed);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "OutboundConfig is NULL");
                    if (gizmo.RESTTimeout)
                        device.SetErrorState(DisplayStrings.NotRespondingREST);
                    else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                        device.SetErrorState(gizmo.ErrorMessage);
                }

                // ------Progress = 70-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.HostedConfigEnd);
            }

            // ------Progress = 71-----
            await UpdateProgressBarAsync(device, DiscoveryProgress.NetworkInfoStart);

            // Network info is skipped for a 32-bit device whose TCP query failed, and for a Plus
            // device only when both REST and TCP have failed, since Plus can fall back between
            // them.
            var overallSuccess = true;
            if (!device.IsPlus && device.TCPCommandsFailing)
                overallSuccess = false;
            if (device.IsPlus && device.RESTCommandsFailing && device.TCPCommandsFailing)
                overallSuccess = false;

            if (overallSuccess)
            {
                var netInfo = await GetNetworkInfoAsync(gizmo);
                if (!netInfo.IsEmpty)
                {
                    device.NetworkInfo = netInfo;
                }
                else
                {
                    await OnStatusUpdateAsync(DisplayStrings.NetworkInfoFailed);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "NetworkInfo is empty");
                    // For Plus, RESTCommandFailed also counts as not responding. For 32-bit
                    // devices, a failed read only marks TCP as failing, with no error state.
                    if (device.IsPlus)
                    {
                        if (gizmo.RESTTimeout || gizmo.RESTCommandFailed)
                            device.SetErrorState(DisplayStrings.NotRespondingREST);
                        else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                            device.SetErrorState(gizmo.ErrorMessage);
                    }
                    else
                    {
                        device.TCPCommandsFailing = true;
                    }
                }

                // ------Progress = 80-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.NetworkInfoEnd);
            }

            if (!device.RESTCommandsFailing)
            {
                // ------Progress = 81-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.DeviceStatusStart);

                // DetermineConnectionStatus runs only after status data is loaded, so it sees
                // fresh status.
                var deviceStatus = await GetDeviceStatusAsync(gizmo);
                if (!deviceStatus.IsEmpty)
                {
                    device.DeviceStatus.Load(deviceStatus);
                    device.DetermineConnectionStatus();
                }
                else
                {
                    await OnStatusUpdateAsync(DisplayStrings.DeviceStatusFailed);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "OutboundStatus is blank");
                    if (gizmo.RESTTimeout)
                        device.SetErrorState(DisplayStrings.NotRespondingREST);
                    else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                        device.SetErrorState(gizmo.ErrorMessage);
                }

                // ------Progress = 90-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.DeviceStatusEnd);
            }

            if (!device.RESTCommandsFailing)
            {
                // ------Progress = 91-----
                await UpdateProgressBarAsync(device, DiscoveryProgress.PointEngineStart);

                // Point 1 is read as a check of the point engine. On success it is added to the
                // device and the engine and input state are refreshed from it.
                var point = await GetPointAsync(1, gizmo);
                if (point.IsEmpty)
                {
                    await OnStatusUpdateAsync(DisplayStrings.PointEngineFailure);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to read the IDCDRIVER Point");
                    if (gizmo.RESTTimeout)
                        device.SetErrorState(DisplayStrings.NotRespondingREST);
                    else if (!string.IsNullOrEmpty(gizmo.ErrorMessage))
                        device.SetErrorState(gizmo.ErrorMessage);
                }
                else
                {
                    device.AddPoint(point);
                    device.UpdatePointEngineAndInputs();
                }
            }

            // Unauthorized is copied from the Gizmo at the end, so an auth failure in any later
            // step is still reflected. True is returned even when some steps failed; those show in
            // the device's error state and flags.
            device.Unauthorized = gizmo.Unauthorized;
            return true;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return false;
        }
        finally
        {
            // The finally block sends Complete on every exit, including exceptions, so subscribers
            // always see discovery end.
            await UpdateProgressBarAsync(device, DiscoveryProgress.Complete);
        }
    }

    /// <summary>
    /// <para>Update the properties of a Connection object and send it to subscribers of the
    /// UpdateDeviceEvent. To remain loosely coupled, this method triggers the
    /// Event so subscribing objects can update themselves.</para>
    /// </summary>
    private async Task UpdateProgressBarAsync(Device device, DiscoveryProgress percentComplete)
    {
        var currentMethod = nameof(UpdateProgressBarAsync);
        LogDebug("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, device, percentComplete);

        // The enum value is cast straight to a percent, so DiscoveryProgress values are expected
        // to be 0–100 numbers, such as 21 for QueryStart per the markers above.
        device.ProgressPercent = (int)percentComplete;

        await OnUpdateDeviceAsync(device);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetCardFormatAsync"/>
    /// </summary>
    public async Task<string> GetCardFormatAsync(Gizmo gizmo)
    {

        return await _restCommander.GetCardFormatAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetDeviceIdAsync"/>
    /// </summary>
    public async Task<string> GetDeviceIdAsync(Gizmo gizmo)
    {

        return await _restCommander.GetDeviceIdAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetMACAddressAsync"/>
    /// </summary>
    public async Task<CommandResponse> GetMACAddressAsync(Gizmo gizmo)
    {
        var currentMethod = nameof(GetMACAddressAsync);

        var response = new CommandResponse();
        var macAddress = string.Empty;
        var retryCount = 0;
        try
        {
            // A 2000 ms override applies to the sends below. The finally block puts it back to -1
            // on every exit, which makes the assignments to -1 before returns redundant but
            // harmless.
            gizmo.OverrideTimeout = 2000;
            LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod,
                gizmo.IsPlus ? "Device being queried for is PLUS" : "Device being queried for is 32", gizmo);
            response = await _tcpCommander.SendAsync("QRY", ".MACADDR", gizmo);
            // A 422 ends at once with "UNKNOWN". Per the log text, that status suggests a device
            // that is not EIDC+.
            if (response.StatusCode == 422)
            {
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                    "Received a 422 error requesting QUERY, suggesting this is NOT an EIDC+ device", response,
                    gizmo);
                return new CommandResponse(false, "UNKNOWN", response.RawResponse);
            }

            if (!response.Success)
                return new CommandResponse(false, "UNKNOWN", response.RawResponse);

            // A Plus device may answer with the bare MAC. Example: "00 14 E4 12 34 56" becomes
            // "0014E4123456", which has 12 characters and the expected prefix, so it is returned
            // as "00-14-E4-12-34-56".
            if (string.IsNullOrEmpty(response.RawResponse) == false && gizmo.IsPlus)
            {
                var macAddrHexPattern = response.RawResponse.Replace(" ", string.Empty);
                if (macAddrHexPattern.Length == 12 &&
                    macAddrHexPattern.StartsWith("0014E4", StringComparison.OrdinalIgnoreCase))
                {
                    response.RawResponse = macAddress = response.RawResponse.Replace(' ', '-');
                    gizmo.OverrideTimeout = -1;
                    return new CommandResponse(true, macAddress, response.RawResponse);
                }
            }

            // Retries while the reply command is not "HI!", up to AppSettings.TCPRetries extra
            // sends 500 ms apart. A 404 during a retry stops at once with "UNKNOWN".
            while (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase) &&
                   retryCount < AppSettings.TCPRetries)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                    $"Received invalid response (\"{response.ResponseCommand}\") when expecting QUERY response (\"HI!\"), retrying... (Attempt {retryCount + 1})",
                    response, gizmo);
                await Task.Delay(500);
                response = await _tcpCommander.SendAsync("QRY", ".MACADDR", gizmo);
                retryCount++;
                if (response.StatusCode == 404)
                {
                    LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                        "Received a 404 error requesting QUERY, suggesting this is NOT an EIDC+ device", response,
                        gizmo);
                    return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                }
            }

            // After the retries, a reply that is still not "HI!" is accepted only if its raw text
            // is the spaced 12-hex-digit MAC with the expected prefix. The isMac name is reversed
            // here: false means it is accepted.
            if (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase))
            {
                var isMac = true;
                if (!string.IsNullOrEmpty(response.RawResponse))
                {
                    var macAddrHexPattern = response.RawResponse.Replace(" ", string.Empty);
                    if (macAddrHexPattern.Length == 12 &&
                        macAddrHexPattern.StartsWith("0014E4", StringComparison.OrdinalIgnoreCase))
                    {
                        isMac = false;
                        response.RawResponse = response.RawResponse.Replace(' ', '-');
                    }
                }

                if (isMac)
                {
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                        $"Response command (\"{response.ResponseCommand}\") does not match expected (\"HI!\")",
                        response, gizmo);
                    return new CommandResponse(false, "UNKNOWN", response.RawResponse);
                }
            }

            var data = "";
            if (!string.IsNullOrEmpty(response.RawResponse))
                data = response.RawResponse;

            // Fewer than 17 characters is rejected, the length of "00 14 E4 12 34 56". The
            // response object is returned with Success forced false, not the "UNKNOWN" form.
            if (string.IsNullOrEmpty(data) || data.Length < 17)
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                    "Invalid response from .MACADDR request at " + gizmo.IPAddress,
                    string.IsNullOrEmpty(data) ? "Empty String" : data, gizmo);
                response.Success = false;
                return response;
            }

            macAddress = data;
            // Exactly 17 characters is taken as a spaced MAC and given dashes. Over 24 characters,
            // the MAC is built from the six hex characters at offset 18 of Data, not RawResponse.
            // Lengths 18–24 are returned as is.
            if (data.Length == 17)
                macAddress = data.Replace(' ', '-');
            else if (data.Length > 24)
                macAddress = HexSerialToMACAddress(response.Data.Substring(18, 6));
            gizmo.OverrideTimeout = -1;

            return new CommandResponse(true, macAddress, response.RawResponse);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            gizmo.OverrideTimeout = -1;
            return new CommandResponse(false, "UNKNOWN", response.RawResponse);
        }
        finally
        {
            gizmo.OverrideTimeout = -1;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.PingDeviceAsync"/>
    /// </summary>
    public async Task<bool> PingDeviceAsync(string ipAddress)
    {
        var currentMethod = nameof(PingDeviceAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, ipAddress);
        if (string.IsNullOrEmpty(ipAddress))
            return false;

        try
        {
            using var pinger = new Ping();
            // 5000 ms timeout. Network errors raised by SendPingAsync go to the catch and give
            // false.
            var reply = await pinger.SendPingAsync(ipAddress, 5000);

            IPStatus status = reply.Status;

            // The switch only chooses what is logged; the result depends only on Success below.
            switch (status)
            {
                case IPStatus.Success:

                    LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Result for " + ipAddress,
                        reply.Status);
                    break;
                case IPStatus.DestinationHostUnreachable:
                case IPStatus.TimedOut:
                    LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Result for " + ipAddress,
                        reply.Status);

                    break;
                default:
                    // When the status's string form is "11050", the debug line is skipped; every
                    // other status is logged.
                    if (reply.Status.ToString() != "11050") // This is usually the error returned when the eidc is
                                                            // rebooting.
                        LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Result for " + ipAddress,
                            reply.Status);
                    break;
            }

            return reply.Status == IPStatus.Success;
        }
        catch (Exception ex)
        {
            // No Gizmo exists here, so the exception is logged against the raw IP string and not
            // recorded on any device.
            LogExceptionForDevice(_commsCommandLogger, currentMethod, ipAddress, ex);
            return false;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.QueryAsync"/>
    /// </summary>
    private async Task<QueryInfo> QueryAsync(Device device)
    {
        var currentMethod = nameof(QueryAsync);
        var retryAttempts = 0;
        var gizmo = device.Gizmo;
        try
        {
            // This repeats the QueryStart progress that DiscoverDeviceAsync has just sent, then
            // QueryEnd is sent from finally on every exit.
            await UpdateProgressBarAsync(device, DiscoveryProgress.QueryStart);
            var response = await _tcpCommander.QueryAsync(gizmo);

            // A failed first send returns new QueryInfo() with no arguments, which is a different
            // constructor from the QueryInfo(true) returned when the reply command is wrong or an
            // exception occurs.
            if (!response.Success)
                return new QueryInfo();

            while (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase) &&
                   retryAttempts < AppSettings.TCPRetries)
            {
                // Only the first three retries have their own progress stage; retries beyond
                // three, if TCPRetries allows them, send no progress.
                switch (retryAttempts)
                {
                    case 0:
                        await UpdateProgressBarAsync(device, DiscoveryProgress.QueryRetry1);
                        break;
                    case 1:
                        await UpdateProgressBarAsync(device, DiscoveryProgress.QueryRetry2);
                        break;
                    case 2:
                        await UpdateProgressBarAsync(device, DiscoveryProgress.QueryRetry3);
                        break;
                }

                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                    $"Received invalid response (\"{response.ResponseCommand}\") when expecting QUERY response (\"HI!\"), retrying... (Attempt {retryAttempts + 1})",
                    response, gizmo);
                await Task.Delay(500);
                response = await _tcpCommander.QueryAsync(gizmo);
                retryAttempts++;
            }

            // After the retries run out, a non-"HI!" reply gives QueryInfo(true), which
            // DiscoverDeviceAsync checks through IsEmpty to set TCPCommandsFailing.
            if (!response.ResponseCommand.Equals("HI!", StringComparison.OrdinalIgnoreCase))
            {
                LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲🅳{Device}🅳", currentMethod,
                    $"Response command (\"{response.ResponseCommand}\") does not match expected (\"HI!\")",
                    response, gizmo);
                return new QueryInfo(true);
            }

            // The "HI!" payload is parsed by QueryInfo into the serial number, board list and
            // build number used by discovery.
            return new QueryInfo(response.Data);
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            // The override timeout is reset on the exception path only. The success paths leave it
            // as it was.
            gizmo.OverrideTimeout = -1;
            return new QueryInfo(true);
        }
        finally
        {
            await UpdateProgressBarAsync(device, DiscoveryProgress.QueryEnd);
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SetWebUserAsync"/>
    /// </summary>
    public async Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo)
    {
        return await _restCommander.SetWebUserAsync(newPassword, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GenericRESTCallAsync"/>
    /// </summary>
    public async Task<RESTResponse> GenericRESTCallAsync(string command, string body, Gizmo gizmo)
    {
        // The string key is resolved against the cached list for the device type. An unknown key
        // yields a default EndpointDescriptor, which is still sent.
        return await _restCommander.GenericRESTCallAsync(GetRESTCommand(gizmo.IsPlus, command), body, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GenericRESTCallAsync"/>
    /// </summary>
    public async Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
    {
        return await _restCommander.GenericRESTCallAsync(command, body, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GenericTCPCallAsync"/>
    /// </summary>
    public async Task<CommandResponse> GenericTCPCallAsync(EndpointDescriptor command, string body, Gizmo gizmo)
    {
        // Only the descriptor's Command text is used; the body is sent as the TCP parameter
        // string.
        return await _tcpCommander.SendAsync(command.Command, body, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.AddScheduleAsync"/>
    /// </summary>
    public async Task<bool> AddScheduleAsync(Schedule sched, Gizmo gizmo)
    {
        var currentMethod = nameof(AddScheduleAsync);
        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, sched);
        var response = new CommandResponse();
        try
        {
            // Only records with RecordID 1 or less are sent as "ADS". For others no command is
            // sent and the result is the Success of a freshly constructed CommandResponse.
            if (sched.RecordID <= 1)
            {
                var scheduleRecord = new UpdateScheduleRecord(sched);
                var tcpParams = scheduleRecord.FormatData();
                response = await _tcpCommander.SendAsync("ADS", tcpParams, gizmo);
            }

            return response.Success;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            return false;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.AddWiegandFormatsAsync"/>
    /// </summary>
    public async Task<bool> AddWiegandFormatsAsync(List<WiegandFormatPointRecord> formats, Gizmo gizmo)
    {

        return await _restCommander.AddWiegandFormatsAsync(formats, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.RebootAsync"/>
    /// </summary>
    public async Task<bool> RebootAsync(Gizmo gizmo)
    {
        return await _restCommander.RebootAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.ResetDatabaseAsync"/>
    /// </summary>
    public async Task<bool> ResetDatabaseAsync(bool isManaged, Gizmo gizmo)
    {

        return await _restCommander.ResetDatabaseAsync(isManaged, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.ClearRecordsAsync"/>
    /// </summary>
    public async Task<bool> ClearRecordsAsync(RecordTypes records, Gizmo gizmo)
    {

        return await _restCommander.ClearRecordsAsync(records, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetFirmwareVersionAsync"/>
    /// </summary>
    public async Task<string> GetFirmwareVersionAsync(Gizmo gizmo)
    {

        return await _restCommander.GetFirmwareVersionAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetCertificateFilesAsync()"/>
    /// </summary>
    public async Task<CertificateList> GetCertificateFilesAsync()
    {
        return await _registration.GetCertificateFilesAsync();
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetFirmwareFilesAsync()"/>
    /// </summary>
    public async Task<FirmwareList> GetFirmwareFilesAsync()
    {
        return await _registration.GetFirmwareFilesAsync();
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetFileFromRegistrationAsync"/>
    /// </summary>
    public async Task<byte[]> GetFileFromRegistrationAsync(string filename, string url, bool isFirmware)
    {
        var firmwareBytes = await _registration.FetchFileAsync(filename, url);
        // An empty array means the download failed. The caller gets an empty array and subscribers
        // get a firmware- or certificate-specific status message.
        if (firmwareBytes.Length > 0)
            return firmwareBytes;

        if (isFirmware)
            await OnStatusUpdateAsync(DisplayStrings.UnableToDownloadFirmware);
        else
            await OnStatusUpdateAsync(DisplayStrings.UnableToDownloadCertificate);

        return [];
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetLocalCertificateFile"/>
    /// </summary>
    public CertificateFile GetLocalCertificateFile(string filename)
    {

        return _firmwareHandler.ReadCertificateFile(filename);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetLocalFirmwareFile"/>
    /// </summary>
    public FirmwareFile GetLocalFirmwareFile(string filename, string version = "")
    {
        var currentMethod = nameof(GetLocalFirmwareFile);
        try
        {
            // ReadFirmwareFile loads the file into the handler's own state, and ToRecord then
            // reads that state. The two calls must stay in this order on the same handler.
            return _firmwareHandler.ReadFirmwareFile(filename, version) ? _firmwareHandler.ToRecord() : new FirmwareFile(true);
        }
        catch (Exception ex)
        {
            base.LogException(_commsCommandLogger, currentMethod, ex);
            return new FirmwareFile(true);
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SaveCertificateToLocalFolder"/>
    /// </summary>
    public void SaveCertificateToLocalFolder(CertificateFile certificate)
    {
        var currentMethod = nameof(SaveCertificateToLocalFolder);
        try
        {
            _firmwareHandler.SaveToLocalFolder(certificate, false);
        }
        catch (Exception ex)
        {
            base.LogException(_commsCommandLogger, currentMethod, ex);
            // Unlike most methods here, save failures are logged and then rethrown, so the caller
            // must handle them.
            throw;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SaveFirmwareToLocalFolder"/>
    /// </summary>
    public void SaveFirmwareToLocalFolder(FirmwareFile firmware)
    {
        var currentMethod = nameof(SaveFirmwareToLocalFolder);
        try
        {
            _firmwareHandler.SaveToLocalFolder(firmware, false);
        }
        catch (Exception ex)
        {
            base.LogException(_commsCommandLogger, currentMethod, ex);
            throw;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SendCertificateAsync"/>
    /// </summary>
    public async Task<bool> SendCertificateAsync(CertificateFile certificate, Gizmo gizmo)
    {
        var currentMethod = nameof(SendCertificateAsync);
        try
        {
            // Attaching before the send means the handler's progress messages during the transfer
            // reach this class's subscribers.
            AttachFirmwareEventHandler();

            // Certificates go through the same send path as firmware after conversion to a
            // FirmwareFile.
            var result = await _firmwareHandler.SendFirmwareAsync(certificate.ConvertToFirmwareFile(), gizmo);
            if (!result.Success)
            {
                var message = string.Format(DisplayStrings.FailedToSendCertificate, gizmo);
                LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
                await OnStatusUpdateAsync(message);
                await Task.Yield();
                return false;
            }

            // When the handler reports a refresh is needed, the refresh is sent. Its bool result
            // is not checked, so true is returned either way.
            if (result.RefreshCertNeeded)
            {
                await OnStatusUpdateAsync(DisplayStrings.SendingRefreshCert);
                await RefreshCertAsync(gizmo);
            }

            return true;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            throw;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SendFirmwareAsync"/>
    /// </summary>
    public async Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo)
    {
        var currentMethod = nameof(SendFirmwareAsync);
        try
        {
            // Same lazy attach as for certificates. The flag keeps repeated sends from adding
            // duplicate handlers.
            AttachFirmwareEventHandler();

            var result = await _firmwareHandler.SendFirmwareAsync(firmware, gizmo);
            if (!result.Success)
            {
                var message = string.Format(DisplayStrings.FailedToSendFirmware, gizmo);
                LogError("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
                await OnStatusUpdateAsync(message);
                await Task.Yield();
                return result;
            }

            // The handler's result is returned unchanged on every path. A reflash is sent only
            // when it is requested, and its own result is not merged in.
            if (!result.ReflashNeeded) return result;
            await OnStatusUpdateAsync(DisplayStrings.SendingReflash);
            await ReflashAsync(gizmo);

            return result;
        }
        catch (Exception ex)
        {
            gizmo.AddError(ex);
            base.LogException(_commsCommandLogger, currentMethod, gizmo, ex);
            // Exceptions are recorded on the Gizmo, logged, and rethrown rather than turned into a
            // failed result.
            throw;
        }
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.HashFirmwareData"/>
    /// </summary>
    public string HashFirmwareData(byte[] data)
    {
        return _firmwareHandler.HashData(data);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.ReflashAsync"/>
    /// </summary>
    public async Task<bool> ReflashAsync(Gizmo gizmo)
    {
        return await _restCommander.ReflashAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.RefreshCertAsync"/>
    /// </summary>
    public async Task<bool> RefreshCertAsync(Gizmo gizmo)
    {
        return await _restCommander.RefreshCertAsync(gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.LoginAsync"/>
    /// </summary>
    public async Task<GarbeniaLoginContract> LoginAsync(LoginData login)
    {

        return await _restCommander.LoginAsync(login);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.SendStartDebuggingCommandAsync"/>
    /// </summary>
    public async Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract, Gizmo gizmo)
    {

        return await _restCommander.SendStartDebuggingCommandAsync(contract, gizmo);
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetRESTCommands"/>
    /// </summary>
    public ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus)
    {
        // Each device type has its own cache. The filter's isPlus test selects non-EIDC32-only
        // commands for Plus, and non-Plus-only, non-ignored commands otherwise. Ignore is not
        // checked for Plus.
        if (isPlus == true && _plusRESTCommands.Count == 0)
        {
            _plusRESTCommands = 
            [.._restCommander.RESTCommandList
                .Where(command => command.EIDC32Only == false && isPlus == true ||
                    command.PlusOnly == false && command.Ignore == false && isPlus == false)
                .OrderBy(command => command.Key)];
        }

        if (isPlus == false && _nonPlusRESTCommands.Count == 0)
        {
            _nonPlusRESTCommands =
            [.._restCommander.RESTCommandList
                .Where(command => command.EIDC32Only == false && isPlus == true ||
                    command.PlusOnly == false && command.Ignore == false && isPlus == false)
                .OrderBy(command => command.Key)];
        }

        // The cached collection itself is returned, so a caller that changes it changes what later
        // callers see.
        return isPlus == false ? _nonPlusRESTCommands : _plusRESTCommands;
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetRESTCommand"/>
    /// </summary>
    public EndpointDescriptor GetRESTCommand(bool isPlus, string commandKey)
    {
        // Keys match case-insensitively. With no match a new EndpointDescriptor is returned
        // instead of null.
        return GetRESTCommands(isPlus).FirstOrDefault(cmd =>
            cmd.Key.Equals(commandKey, StringComparison.OrdinalIgnoreCase)) ?? new EndpointDescriptor();
    }

    /// <summary>
    /// <inheritdoc cref="IConnectionManager.GetTCPCommands"/> 
    /// </summary>
    /// <returns></returns>
    public ICollection<EndpointDescriptor> GetTCPCommands()
    {

        if (_tcpCommands.Count == 0)
        {
            // The TCP command list comes from reflection over Commands' public fields: IsLiteral
            // picks const fields, and each becomes a descriptor sorted by Key.
            _tcpCommands =
            [.. typeof(Commands).GetFields()
                .Where(field => field.IsLiteral && field.IsInitOnly == false)
                .Select(fieldInfo => new EndpointDescriptor(fieldInfo)).OrderBy(command => command.Key)];
        }

        return _tcpCommands;
    }

    /// <summary>
    /// Called at the start of each firmware or certificate send. Init(false) is what removes the
    /// subscription.
    /// </summary>
    private void AttachFirmwareEventHandler()
    {
        if (_firmwareEventWired) return;
        _firmwareHandler.StatusUpdateAsync += FirmwareHandler_StatusUpdate;
        _firmwareEventWired = true;
    }

    #endregion
    
    #region Private Methods

    /// <summary>
    /// Converts a serial number to an EIDC-style MAC address.
    /// </summary>
    /// <param name="serialNumber">ulong serial number from the EIDC</param>
    /// <returns>String representation of a MAC address.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown when a serial number higher than 16,777,215 is sent.</exception>
    public static string ConvertSerialToMACAddress(ulong serialNumber)
    {
        // 16777215 is 0xFFFFFF, the largest value that fits the three bytes taken below.
        if (serialNumber > 16777215)
            throw new ArgumentOutOfRangeException(nameof(serialNumber));

        // BitConverter gives the bytes in machine order. On a little-endian machine, reversing
        // puts the most significant byte first; the last three are then kept.
        var data = BitConverter.GetBytes(serialNumber).ToList();
        data.Reverse();
        if (data.Count > 3)
            data.RemoveRange(0, data.Count - 3);
        var hexString = ToHexString(data.ToArray());
        // Example: 1193046 is 0x123456. The kept bytes 12 34 56 give "123456" and then
        // "00-14-E4-12-34-56".
        return HexSerialToMACAddress(hexString);
    }

    private static string HexSerialToMACAddress(string serialNumber)
    {
        // The fixed prefix is followed by the first six characters, taken in pairs. Fewer than six
        // characters throws IndexOutOfRangeException.
        return $"00-14-E4-{serialNumber[0]}{serialNumber[1]}-{serialNumber[2]}{serialNumber[3]}-{serialNumber[4]}{serialNumber[5]}";
    }

    private static string ToHexString(byte[] bytes)
    {
        const string hex = "0123456789ABCDEF";
        // Each byte becomes two uppercase hex digits, high nibble first; 0x1F gives "1F" and 0x05
        // gives "05".
        StringBuilder sb = new StringBuilder(bytes.Length * 2);

        foreach (var b in bytes)
        {
            int value = (int)b;
            sb.Append(hex[value >> 4]); // High 4 bits
            sb.Append(hex[value & 0xF]); // Low 4 bits
        }

        return sb.ToString();
    }

    #endregion
}
