/*
 * Discovers hardware devices on the network and runs commands against one selected device. Found
 * devices live in an observable collection, and each change is also raised as an async event whose
 * handlers are awaited one by one. Discovery first probes remembered devices from a JSON text
 * file. It then pings the address range in blocks of 16, filters responders by MAC address and
 * runs per-device discovery on the rest. Commands go through ConnectionManager to the Gizmo of the
 * device chosen by GetAsync. Init(true) must run first: it sets both file names and relays
 * ConnectionManager and discovery-service events.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

using Common.Library;

using RENLABEX.DataLayer.Interfaces;

using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.EventHandlers;
using RENLABEX.EntityLayer.REST;
using RENLABEX.EntityLayer.REST.Interfaces;
using RENLABEX.EntityLayer.REST.Points;
using RENLABEX.EntityLayer.TCP;

using RENLABEX.Helper;

using RENLABEX.NetworkInterface.Interfaces;

namespace RENLABEX.DataLayer
{
    /// <summary>
    /// Provides functionality to discover, manage, and communicate with hardware devices on the network. 
    /// It handles device discovery, network communication, and provides methods for device management operations.
    /// </summary>
    public class DeviceRepository : TextRepository, IDeviceRepository
    {
        #region Fields

        /// <summary>
        /// Starts as the no-op NullLogger, so every logging call below works even if no other
        /// logger is supplied; the calls use structured templates with CurrentMethod, Message and
        /// Param placeholders.
        /// </summary>
        private ILogger<DeviceRepository> _logger = NullLogger<DeviceRepository>.Instance;

        /// <summary>
        /// Discovery service used here for single pings, for scanning a block of addresses for live
        /// hosts, and for the per-device discovery that fills in device details; Init attaches to
        /// its status and device-update events.
        /// </summary>
        private IDiscoverDevices _discoverDevices;

        /// <summary>
        /// ARP helper. SendARPRequest returns an error text and hands back the MAC address through
        /// an out parameter, which both MAC lookups below try before asking the device itself.
        /// </summary>
        private IARP _arp;

        #endregion

        #region Properties
        /// <summary>
        /// Live list of found devices, exposed as Devices. Entries are added here only through
        /// OnAddDeviceAsync, which rejects duplicate IP addresses and duplicate known serial
        /// numbers.
        /// </summary>
        private readonly ObservableCollection<Device> _devices;
        /// <summary>
        /// The device the command methods act on; an empty Device(false) means nothing is selected.
        /// GetAsync sets it, and ClearListAsync, DiscoverAsync and Init(false) reset it to empty.
        /// </summary>
        private Device _selectedDevice;

        /// <summary>
        /// Guard used by most command methods, which return false, "UNKNOWN" or an empty object
        /// instead of calling the device when nothing is selected.
        /// </summary>
        private bool HasDevice => !_selectedDevice.IsEmpty;

        /// <summary>
        /// Set by Init(true). GetHostedConfigAsync and SaveHostedConfigAsync use it, while the base
        /// Filename holds the remembered-devices list.
        /// </summary>
        private string _hostedConfigFilename;

        /// <summary>
        /// Connection target for ConnectionManager calls. With no selection this is the empty
        /// device's Gizmo, so methods that skip the HasDevice check pass that through as is.
        /// </summary>
        private Gizmo SelectedGizmo => _selectedDevice.Gizmo;

        #endregion

        #region IDeviceRepository Members

        /// <summary>
        /// Subscribers of these five events are awaited one after another, in subscription order,
        /// by the On... helpers below.
        /// </summary>
        public event AddDeviceEventHandler? AddDeviceAsync;
        public event ClearDeviceListEventHandler? ClearDeviceListAsync;
        public event DeleteDeviceEventHandler? DeleteDeviceAsync;
        public event StatusTextEventHandler? StatusUpdateAsync;
        public event UpdateDeviceEventHandler? UpdateDeviceAsync;

        /// <summary>
        /// Exposes the unsorted live collection itself; GetList and GetListAsync return a sorted
        /// copy instead.
        /// </summary>
        public ObservableCollection<Device> Devices => _devices;

        #endregion

        #region ICommonRepository Members

        /// <summary>
        /// True attaches and false detaches. The base Init and ConnectionManager.Init run on every
        /// call, before the guards, while the subscriptions below are guarded by _initialized and
        /// added once.
        /// </summary>
        public override void Init(bool setObjects)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(Init), setObjects);

            base.Init(setObjects);

            _logger.LogInformation("Initializing ConnectionManager");
            ConnectionManager.Init(setObjects);

            if (setObjects)
            {
                // Returning here keeps the handlers from being subscribed twice, which would relay
                // every status or update message twice.
                if (_initialized) { return; }

                // Filename belongs to the base text repository; ReadLines(),
                // WriteLinesAsync(buffer) and FullPath(Filename) in the remembered-device methods
                // use it implicitly.
                Filename = "renlabex_devices.txt";
                _hostedConfigFilename = "renlabex_savedConfig.txt";

                ConnectionManager.StatusUpdateAsync += ConnectionManager_StatusText;

                _discoverDevices.StatusUpdateAsync += DiscoverDevices_StatusText;
                _discoverDevices.UpdateDeviceAsync += DiscoverDevices_UpdateDevice;

                _initialized = true;
            }
            else
            {
                // Teardown is skipped once the repository is disposed. Otherwise the list and the
                // selection are emptied, and the same handlers added in the true branch are
                // removed.
                if (_disposed) { return; }

                _devices.Clear();
                _selectedDevice = new Device(false);

                ConnectionManager.StatusUpdateAsync -= ConnectionManager_StatusText;

                _discoverDevices.StatusUpdateAsync -= DiscoverDevices_StatusText;
                _discoverDevices.UpdateDeviceAsync -= DiscoverDevices_UpdateDevice;
            }
        }
        /// <summary>
        /// Relays connection status text to this repository's own StatusUpdateAsync, so its
        /// subscribers also receive ConnectionManager messages.
        /// </summary>
        private async Task ConnectionManager_StatusText(object? sender, StatusTextEventArgs e)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(ConnectionManager_StatusText), e.Message);
            await OnStatusUpdateAsync(e.Message);
        }
        private async Task DiscoverDevices_StatusText(object? sender, StatusTextEventArgs e)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(DiscoverDevices_StatusText), e.Message);
            await OnStatusUpdateAsync(e.Message);
        }
        /// <summary>
        /// Forwards device updates from the discovery service as UpdateDeviceAsync; _devices is not
        /// touched here.
        /// </summary>
        private async Task DiscoverDevices_UpdateDevice(object? sender, DeviceEventArgs e)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(DiscoverDevices_UpdateDevice), e.Device.ToString());
            await OnUpdateDeviceAsync(e.Device);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds a device unless it duplicates a listed one. For a duplicate, subscribers get an
        /// update event carrying the passed device instead of an add, and the existing list entry
        /// is not replaced.
        /// </summary>
        private async Task OnAddDeviceAsync(Device device)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(OnAddDeviceAsync), device);

            // The IP address is checked first, so a device at an address already listed is not
            // added even if its serial number differs.
            if (_devices.Any(d => d.IPAddress == device.IPAddress))
            {
                _logger.LogInformation("{CurrentMethod}({Message}{Content})", nameof(OnAddDeviceAsync), "Device with this IP Address already exists in the list: ", device.IPAddress);
                await OnUpdateDeviceAsync(device);
                return;
            }

            // "UNKNOWN" is the placeholder serial of devices found by the range scan before their
            // MAC is read, so it is left out of the serial check. Two such devices at different
            // addresses are therefore both added instead of the second being rejected.
            if (!string.Equals(device.SerialNumber, "UNKNOWN", StringComparison.OrdinalIgnoreCase))
            {
                if (_devices.Any(d => d.SerialNumber == device.SerialNumber))
                {
                    _logger.LogInformation("{CurrentMethod}({Message}{Content})", nameof(OnAddDeviceAsync), "Device with this Serial Number already exists in the list: ", device.SerialNumber);
                    await OnUpdateDeviceAsync(device);
                    return;
                }
            }

            // Added before the event is raised, so handlers already find the device in Devices.
            _devices.Add(device);

            if (AddDeviceAsync != null)
            {
                // Each handler in the invocation list is awaited in turn. Invoking a multicast
                // delegate directly would hand back only the last handler's task. A handler
                // exception propagates to the caller and stops the remaining handlers.
                foreach (AddDeviceEventHandler handler in AddDeviceAsync.GetInvocationList().Cast<AddDeviceEventHandler>())
                {
                    await handler(this, new DeviceEventArgs(device));
                }
            }

            // Gives other queued continuations a chance to run before the caller continues, which
            // spreads out the many events raised during discovery.
            await Task.Yield();
        }
        /// <summary>
        /// Empties the list before notifying subscribers; the selection is not touched here, but
        /// ClearListAsync and DiscoverAsync reset it.
        /// </summary>
        private async Task OnClearDeviceListAsync()
        {
            _logger.LogDebug("{CurrentMethod}()", nameof(OnClearDeviceListAsync));

            _devices.Clear();

            if (ClearDeviceListAsync != null)
            {
                foreach (ClearDeviceListEventHandler handler in ClearDeviceListAsync.GetInvocationList().Cast<ClearDeviceListEventHandler>())
                {
                    await handler(this, new EventArgs());
                }
            }

            await Task.Yield();
        }
        /// <summary>
        /// Raises the delete event only; _devices is not changed here.
        /// </summary>
        private async Task OnDeleteDeviceAsync(string ipAddress)
        {
            _logger.LogDebug("{CurrentMethod}({Param0})", nameof(OnDeleteDeviceAsync), ipAddress);

            if (DeleteDeviceAsync != null)
            {
                foreach (DeleteDeviceEventHandler handler in DeleteDeviceAsync.GetInvocationList().Cast<DeleteDeviceEventHandler>())
                {
                    await handler(this, new IPAddressEventArgs(ipAddress));
                }
            }

            await Task.Yield();
        }
        /// <summary>
        /// Uses the same sequential await as OnAddDeviceAsync, so a slow status handler delays
        /// discovery at every status message.
        /// </summary>
        private async Task OnStatusUpdateAsync(string statusText)
        {
            if (StatusUpdateAsync != null)
            {
                foreach (StatusTextEventHandler handler in StatusUpdateAsync.GetInvocationList().Cast<StatusTextEventHandler>())
                {
                    await handler(this, new StatusTextEventArgs(statusText));
                }
            }

            await Task.Yield();
        }
        /// <summary>
        /// Raised for duplicates rejected by OnAddDeviceAsync, for discovery results and for
        /// relayed discovery-service updates; each handler is awaited in turn.
        /// </summary>
        private async Task OnUpdateDeviceAsync(Device device)
        {
            if (UpdateDeviceAsync != null)
            {
                foreach (UpdateDeviceEventHandler handler in UpdateDeviceAsync.GetInvocationList().Cast<UpdateDeviceEventHandler>())
                {
                    await handler(this, new DeviceEventArgs(device));
                }
            }

            await Task.Yield();
        }
        #endregion

        #region IDeviceRepository Methods
        /// <summary>
        /// Clears the list and notifies subscribers first, then drops the selection so no command
        /// targets a device that is no longer listed.
        /// </summary>
        public async Task ClearListAsync()
        {
            await OnClearDeviceListAsync();
            _selectedDevice = new Device(false);
        }
        /// <summary>
        /// Clears only the selected device's status text; with no selection this does nothing.
        /// </summary>
        public void ClearStatus()
        {
            if (HasDevice) { _selectedDevice.StatusText = string.Empty; }
        }
        /// <summary>
        /// Runs a full discovery from a JSON SearchInfo. Remembered devices are probed first, then
        /// the address range in blocks, and the list is saved when remembering is on. Invalid input
        /// or nothing to search ends early with a status message and an empty list.
        /// </summary>
        public async Task DiscoverAsync(string searchInfoJson)
        {
            #region Initialize Variables
            const string currentMethod = nameof(DiscoverAsync);
            string message = string.Empty;

            await OnStatusUpdateAsync(DisplayStrings.BeginDiscovery);

            // The selection is reset at the start of every discovery, even when the search data
            // turns out to be invalid below.
            _selectedDevice = new Device(false); // clear the selectedDevice, then wait for user to select a device from the grid
            await OnClearDeviceListAsync();
            #endregion

            #region Validate and prepare the data        
            // The raw JSON is logged alongside the message when Deserialize yields an empty
            // SearchInfo.
            SearchInfo searchInfo = SearchInfo.Deserialize(searchInfoJson);
            if (searchInfo.IsEmpty)
            {
                message = DisplayStrings.BadDiscoveryData;
                await OnStatusUpdateAsync(message);
                _logger.LogInformation("{CurrentMethod}({Message}{Content})", currentMethod, message, searchInfoJson);
                return;
            }

            var ipAddresses = new List<string>();
            List<Device> rememberedDevices = new List<Device>();

            int searchCount = 0;

            // The file is read for either flag. LoadRememberedDeviceFile returns an empty list
            // when remembering is off or the file is missing, so remembered-only mode can reach a
            // count of zero.
            if (searchInfo.IncludeRememberedDevices || searchInfo.OnlyRememberedDevices)
                rememberedDevices = LoadRememberedDeviceFile();

            // With OnlyRememberedDevices no range is expanded and ipAddresses stays empty.
            // Otherwise the count is the range size, and remembered devices are not added to it
            // even though some are removed from the range below.
            if (searchInfo.OnlyRememberedDevices) searchCount = rememberedDevices.Count;
            else
            {
                ipAddresses =
                    new NetworkFamily(searchInfo.StartAddress, searchInfo.EndAddress).GetIPAddresses();

                searchCount = ipAddresses.Count;
            }

            // Zero covers an empty remembered list in remembered-only mode and an empty range
            // otherwise; nothing is probed in that case.
            if (searchCount == 0)
            {
                message = DisplayStrings.NoDevicesToFind;
                await OnStatusUpdateAsync(message);
                _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);
                return;
            }

            // NumDeviceToFind is used without a format argument, so the singular text is chosen
            // separately from the formatted plural.
            message = searchCount == 1 ? DisplayStrings.NumDeviceToFind : string.Format(DisplayStrings.NumDevicesToFind, searchCount);
            await OnStatusUpdateAsync(message);
            _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);
            #endregion

            #region Walk the Remembered Device List        
            if (searchInfo.IncludeRememberedDevices || searchInfo.OnlyRememberedDevices)
            {
                foreach (var device in rememberedDevices)
                {
                    // if the remembered device is already in the Devices list, skip it
                    if (!Devices.Select(d => d.IPAddress).Contains(device.IPAddress))
                    {
                        // Devices was cleared above and grows only inside this loop, so the check
                        // above catches file entries sharing an IP address with an earlier entry.
                        // Removing the address keeps the block scan from probing this device
                        // again. Example: one remembered device inside a 40-address range leaves
                        // 39 addresses while searchCount stays 40, so the block starting at 32
                        // gets 7 addresses instead of 8.
                        ipAddresses.Remove(device.IPAddress);
                        // The device is added and marked in progress before any network call, so
                        // subscribers see it while it is probed; it stays listed whether or not it
                        // proves reachable.
                        device.InProgress = true;

                        await OnAddDeviceAsync(device);

                        await Task.Yield();

                        // An unreachable remembered device stays in the list in an error state
                        // rather than being dropped.
                        if (!await _discoverDevices.PingDeviceAsync(device.IPAddress))
                        {
                            message = string.Format(DisplayStrings.PingUnreachable, device);
                            await OnStatusUpdateAsync(message);
                            _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);

                            device.SetErrorState(DisplayStrings.PingFailed);

                            await OnUpdateDeviceAsync(device);

                            device.InfoDumpToLog(_logger);
                        }
                        else if (Global.IsUnknown(await GetMACAddressAsync(device.IPAddress, device.IsPlus)))
                        {
                            // When the MAC address cannot be read, the message is only logged, not
                            // raised as status. The device keeps InProgress true, and discovery is
                            // not run for it.
                            message = string.Format(DisplayStrings.MACUnknownFlagged, device);
                            _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);

                            await OnUpdateDeviceAsync(device);
                            device.InfoDumpToLog(_logger);
                        }
                        else if (await _discoverDevices.DiscoverDeviceAsync(device))
                        {
                            // Only a successful discovery clears InProgress and stamps the time; a
                            // false result leaves the device as it was added, with no update
                            // event.
                            device.InProgress = false;
                            device.LastDiscoveredDate = DateTime.Now;

                            await OnUpdateDeviceAsync(device);
                            device.InfoDumpToLog(_logger);
                        }
                    }
                }
            }
            #endregion

            #region Perform the search from the Address Range
            /* Too much request rate on the Device will produce error: '429 Too Many Requests' 
                Parallel request blocks set to 16
                */
            if (!searchInfo.OnlyRememberedDevices)
            {
                var iplist = new List<string>();
                // Caps how many addresses are probed at once, per the note above on request-rate
                // errors. Example: 40 addresses run as blocks starting at 0, 16 and 32, and the
                // last block holds 8.
                const int segment = 16;
                for (var i = 0; i < searchCount; i += segment)
                {
                    var devices = new List<Device>();
                    iplist = ipAddresses.Skip(i).Take(segment).ToList();

                    // Only addresses that answered go on. A block with no answers, or whose scan
                    // threw, is skipped.
                    var validAddresses = await PingAddresses(iplist);
                    await Task.Yield();

                    if (validAddresses.Count == 0) continue;

                    foreach (var address in validAddresses)
                    {
                        // Placeholder device whose "UNKNOWN" fields are filled in by
                        // GetMACAddressesAsync and discovery. The UNKNOWN serial is what lets
                        // several of these pass the duplicate check in OnAddDeviceAsync.
                        var device = new Device
                        {
                            IPAddress = address,
                            SerialNumber = "UNKNOWN",
                            MACAddress = "UNKNOWN",
                            FirmwareVersion = "UNKNOWN",
                            InProgress = true,
                            DeviceImage = "unknown_device_icon.png",
                        };
                        devices.Add(device);
                    }

                    // GetMACAddressesAsync drops responders that fail its MAC checks. Discovery
                    // then runs for all survivors of the block at once, and the block finishes
                    // only when every one of them is done.
                    await Task.WhenAll(
                        (await GetMACAddressesAsync(devices, searchInfo.BypassARPTable)).Select(
                            async device =>
                            {
                                string msg = $"Discovering {device.SerialNumber}, {device.MACAddress}, IsPlus? {device.IsPlus}";
                                _logger.LogInformation("{CurrentMethod}({Message}{Device})", currentMethod, msg, device);
                                await OnStatusUpdateAsync(string.Format(DisplayStrings.QueryingIP, device.IPAddress));

                                var result = await _discoverDevices.DiscoverDeviceAsync(device);
                                // Devices are added whether discovery succeeded or not; a failed
                                // one keeps InProgress true and its placeholder fields.
                                if (result)
                                {
                                    device.InProgress = false;
                                    device.LastDiscoveredDate = DateTime.Now;
                                    await OnAddDeviceAsync(device);
                                }
                                else
                                {
                                    msg = "Discovery task for did not return a valid task";
                                    _logger.LogError("{CurrentMethod}({Message}{Device})", currentMethod, msg, device);
                                    await OnAddDeviceAsync(device);
                                }
                                device.InfoDumpToLog(_logger);

                                await Task.Yield();
                            })
                        );

                    await Task.Yield();
                }
            }
            #endregion

            #region Save Remembered Devices
            // Saves the whole list, including devices that failed ping or discovery; the save
            // deletes the old file before writing.
            if (Global.RememberDevices) await SaveRememberedDeviceFileAsync(_devices);
            #endregion

            #region Discovery Finished
            // Example: a count of 1 picks the singular word and 0 or 3 the plural, lower-cased for
            // SearchCompleteWithCount. The count covers all listed devices, remembered ones
            // included.
            string suffix = (_devices.Count == 1 ? DisplayStrings.Device : DisplayStrings.Devices).ToLower();
            message = string.Format(DisplayStrings.SearchCompleteWithCount, _devices.Count, suffix);
            _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);
            await OnStatusUpdateAsync(message);
            #endregion
        }
        /// <summary>
        /// Returns "UNKNOWN" with no selection; otherwise it returns the ARP or device-reported MAC
        /// of the selected device.
        /// </summary>
        public async Task<string> FindMACAddressAsync()
        {
            string result;
            if (HasDevice) result = await GetMACAddressAsync(_selectedDevice.IPAddress, _selectedDevice.IsPlus);
            else result = "UNKNOWN";
            return result;
        }

        /// <summary>
        /// With no command selected, a local 404 response with an explanatory text comes back and
        /// no network call is made.
        /// </summary>
        public async Task<RESTResponse> GenericRESTCallAsync(RESTCall call)
        {
            if (call.SelectedCommand.IsEmpty) return new RESTResponse { StatusCode = 404, Content = DisplayStrings.NoCommandSelected };

            return await ConnectionManager.GenericRESTCallAsync(call.SelectedCommand, call.Body, SelectedGizmo);
        }

        /// <summary>
        /// Only the raw response text is returned; the other parts of CommandResponse are dropped.
        /// </summary>
        public async Task<string> GenericTCPCallAsync(TCPCall call)
        {
            if (call.SelectedCommand.IsEmpty) return DisplayStrings.NoCommandSelected;

            CommandResponse result = await ConnectionManager.GenericTCPCallAsync(call.SelectedCommand, call.Body, SelectedGizmo);
            return result.RawResponse;
        }

        /// <summary>
        /// Errors are logged and turned into an empty list, so callers see the same result for a
        /// failure as for IDs that matched no events.
        /// </summary>
        public async Task<List<DeviceEvent>> GetEventListAsync(List<int> eventIds, bool useRestEndpoint)
        {
            const string currentMethod = nameof(GetEventListAsync);

            _logger.LogInformation("{CurrentMethod}({Param0}, {Param1})", currentMethod,
                                                                                   $"[{string.Join(", ", eventIds)}]",
                                                                                   useRestEndpoint);

            try
            {
                var result = await ConnectionManager.GetEventsAsync(eventIds, useRestEndpoint, SelectedGizmo);

                if (result.Count == 0) { _logger.LogWarning("{CurrentMethod}({Message}{Device})", currentMethod, "No events found for the provided IDs", _selectedDevice); }

                return result;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);

                return new List<DeviceEvent>(); // empty event list
            }
        }

        public async Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint)
        {
            return await ConnectionManager.GetEventQueueInfoAsync(useRestEndpoint, SelectedGizmo);
        }

        /// <summary>
        /// Yields first so the result always arrives asynchronously; it is the same sorted copy
        /// that GetList returns.
        /// </summary>
        public async Task<ObservableCollection<Device>> GetListAsync()
        {
            await Task.Yield();
            return SortList();
        }
        public ObservableCollection<Device> GetList()
        {
            return SortList();
        }

        /// <summary>
        /// Selecting is a side effect: after a lookup, every command method targets the returned
        /// device. An unknown identifier clears the selection to an empty device rather than
        /// keeping the old one.
        /// </summary>
        public async Task<Device> GetAsync(string deviceIdentifier)
        {
            // Short path that skips sorting the list when the caller asks for the current
            // selection.
            if (_selectedDevice.Id == deviceIdentifier) return _selectedDevice;

            Device? foundDevice = (await GetListAsync())
                                  .Where(row => row.Id == deviceIdentifier)
                                  .FirstOrDefault();
            if (foundDevice != null) _selectedDevice = foundDevice;
            else _selectedDevice = new Device(false);
            return _selectedDevice;
        }

        /// <summary>
        /// Retrieves the current status of the selected device asynchronously.
        /// </summary>
        /// <remarks>This method queries the connection manager for the device's current status. If the
        /// response indicates an empty status, a warning is logged and an empty status is returned. Exceptions encountered
        /// during the operation are logged appropriately.</remarks>
        /// <returns>A task representing the asynchronous operation, containing the current <see cref="DeviceStatus"/> if
        /// available; otherwise, an empty <see cref="DeviceStatus"/> if the status is empty or an error occurs.</returns>
        public async Task<DeviceStatus> GetDeviceStatusAsync()
        {
            const string currentMethod = nameof(GetDeviceStatusAsync);

            _logger.LogInformation("{CurrentMethod}()", currentMethod);

            try
            {
                var result = await ConnectionManager.GetDeviceStatusAsync(SelectedGizmo);

                if (result.IsEmpty)
                {
                    _logger.LogWarning("{CurrentMethod}({Message}{Device})", currentMethod, "OutboundStatus is empty", SelectedGizmo);
                    return new DeviceStatus(false);
                }

                // Builds the result from the raw status plus the selected device's firmware
                // version.
                return new DeviceStatus(result, SelectedGizmo.FirmwareVersion);
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);
                return new DeviceStatus(false);
            }
        }

        /// <summary>
        /// fromDisk false reads the config from the given device, and true reads the saved file. On
        /// the file path, a missing file, empty file, unreadable content or exception each writes
        /// and returns a blank config.
        /// </summary>
        public async Task<HostedConfig> GetHostedConfigAsync(bool fromDisk, Gizmo gizmo)
        {
            const string currentMethod = nameof(GetHostedConfigAsync);

            _logger.LogInformation("{CurrentMethod}({Param0}, {Param1})", currentMethod, fromDisk, gizmo);

            string buffer = string.Empty;
            string errorFileIsEmpty = "OutboundConfig file is empty, generating new";
            try
            {
                if (fromDisk == false)
                {
                    var result = await ConnectionManager.GetHostedConfigAsync(gizmo);
                    // An empty config from the device gives an empty HostedConfig without touching
                    // the file.
                    if (result.IsEmpty)
                    {
                        _logger.LogWarning("{CurrentMethod}({Message})", currentMethod, errorFileIsEmpty);
                        return new HostedConfig(false);
                    }

                    return new HostedConfig(result);
                }

                // Missing, empty or undeserializable files are each replaced by a blank one,
                // overwriting what was there.
                if (!File.Exists(FullPath(_hostedConfigFilename)))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "Unable to find OutboundConfig file, generating new");
                    return await GenerateBlankHostedConfigFileAsync();
                }
                buffer = ReadLines(_hostedConfigFilename);
                if (string.IsNullOrEmpty(buffer))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, errorFileIsEmpty);
                    return await GenerateBlankHostedConfigFileAsync();
                }

                HostedConfig result2 = HostedConfig.Deserialize(buffer);
                if (result2.IsEmpty)
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, errorFileIsEmpty);
                    return await GenerateBlankHostedConfigFileAsync();
                }

                return result2;
            }
            catch (Exception e)
            {
                // The catch also covers the device path, so an exception while fetching from the
                // device writes a blank config file to disk as well.
                LogException(_logger, currentMethod, e);
                return await GenerateBlankHostedConfigFileAsync();
            }
        }

        /// <summary>
        /// Retrieves the current input/output point information.
        /// </summary>
        /// <param name="ioPoints">Dictionary containing input and output point data.</param>
        /// <returns>List of updated input/output points.</returns>
        public async Task<InputOutputList> GetInputsOutputsAsync(Dictionary<InputType, int> ioPoints)
        {
            _logger.LogInformation("{CurrentMethod}()", nameof(GetInputsOutputsAsync));
            // Status is raised before the device call, so subscribers see it even if the call
            // fails.
            await OnStatusUpdateAsync(string.Format(DisplayStrings.FetchingInputStatuses));

            return await ConnectionManager.GetInputOutputListAsync(ioPoints, SelectedGizmo);
        }

        /// <summary>
        /// Retrieves the MAC address of a device specified by its IP address, optionally using plus-specific communication.
        /// </summary>
        /// <param name="ipAddress">The IP address of the device on the network.</param>
        /// <param name="isPlus">Indicates whether to use the plus-version communication protocol.</param>
        /// <returns>The MAC address as a string if retrieved successfully; otherwise, what the ARP request returned.</returns>
        public async Task<string> GetMACAddressAsync(string ipAddress, bool isPlus)
        {
            const string currentMethod = nameof(GetMACAddressAsync);
            _logger.LogInformation("{CurrentMethod}({Param0}, {Param1})", currentMethod, ipAddress, isPlus);

            string macAddress = string.Empty;
            try
            {
                // ARP is tried first. A non-empty return is an error text and is only logged; the
                // outcome is read from macAddress.
                string result = _arp.SendARPRequest(ipAddress, out macAddress);
                if (!string.IsNullOrEmpty(result))
                {
                    _logger.LogInformation("{CurrentMethod}({Message}{Content})", currentMethod, "ARP error message:", result);
                }

                if (Global.IsUnknown(macAddress))
                {
                    // The fallback asks the device itself, using a Gizmo built from the IP address
                    // and isPlus rather than the selection, so any address can be queried. Its
                    // value replaces the ARP result only on success with non-empty data.
                    CommandResponse macAddressResult = await ConnectionManager.GetMACAddressAsync(new Gizmo(ipAddress, isPlus, 1000));
                    if (macAddressResult.Success)
                    {
                        if (macAddressResult.Data.Length > 0)
                        {
                            macAddress = macAddressResult.Data;
                        }
                    }
                }

                return macAddress;
            }
            catch (Exception ex)
            {
                // On an exception the method returns whatever macAddress held at that point,
                // possibly the ARP result.
                LogException(_logger, currentMethod, ex);
                return macAddress;
            }
        }

        /// <summary>
        /// Fetches the current network information asynchronously.
        /// </summary>
        /// <returns>Current network configuration as a NetworkInformation object.</returns>
        public async Task<NetworkInformation> GetNetworkInfoAsync()
        {
            return await ConnectionManager.GetNetworkInfoAsync(SelectedGizmo);
        }

        /// <summary>
        /// Gets a point at a given pointId.
        /// </summary>
        /// <param name="pointId"></param>
        /// <returns>The point at the requested location. If no device is selected, returns an empty BasePoint.</returns>
        public async Task<IBasePoint> GetPointAsync(int pointId)
        {
            // With no selection an empty BasePoint is returned without a network call.
            if (HasDevice) return await ConnectionManager.GetPointAsync(pointId, SelectedGizmo);
            else return new BasePoint(false);
        }

        /// <summary>
        /// Returns the list of REST command endpoints to use
        /// </summary>
        /// <returns>List of EndpointDescriptor for REST commands</returns>
        public ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus)
        {
            return ConnectionManager.GetRESTCommands(isPlus);
        }

        /// <summary>
        /// Returns the list of TCP command endpoints to use
        /// </summary>
        /// <returns>List of EndpointDescriptors for TCP commands</returns>
        public ICollection<EndpointDescriptor> GetTCPCommands()
        {
            return ConnectionManager.GetTCPCommands();
        }

        /// <summary>
        /// Returns false without pinging when nothing is selected; otherwise it records the result
        /// in BadPing and clears InProgress.
        /// </summary>
        public async Task<bool> PingAsync()
        {
            if (!HasDevice) return false;

            bool result = await _discoverDevices.PingDeviceAsync(_selectedDevice.IPAddress);

            _selectedDevice.BadPing = !result;
            _selectedDevice.InProgress = false;

            return result;
        }

        /// <summary>
        /// Works on the listed device with this Id, not on the selection. It returns true only when
        /// discovery succeeds and leaves no error state; an unknown Id gives false without an
        /// update event.
        /// </summary>
        public async Task<bool> RediscoverAsync(string id)
        {
            const string currentMethod = nameof(RediscoverAsync);
            _logger.LogInformation("{CurrentMethod}({Param0})", currentMethod, id);

            await OnStatusUpdateAsync(DisplayStrings.BeginRediscovery);

            try
            {
                Device? localDevice = _devices.Where(d => d.Id == id).FirstOrDefault();
                if (localDevice == null) return false;

                localDevice.InProgress = true;
                // Clearing first means a stale error from an earlier run cannot make the result
                // false; only errors set during this discovery count.
                localDevice.ClearErrorState();

                bool result = await _discoverDevices.DiscoverDeviceAsync(localDevice);
                // On a false result the device keeps InProgress true and no update event is
                // raised.
                if (result)
                {
                    localDevice.LastDiscoveredDate = DateTime.Now;
                    localDevice.InProgress = false;
                    await OnUpdateDeviceAsync(localDevice);
                }

                return result && !localDevice.InErrorState;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);
                return false;
            }
        }

        /// <summary>
        /// Replaces the content of the hosted-config file; any exception gives false.
        /// </summary>
        public async Task<bool> SaveHostedConfigAsync(HostedConfig config)
        {
            const string currentMethod = nameof(SaveHostedConfigAsync);

            try
            {
                var json = JsonSerializer.Serialize(config, Global.SerializationOptions);

                await WriteLinesAsync(_hostedConfigFilename, json);

                return true;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);
                return false;
            }
        }
        public async Task<bool> SendCertificateToDeviceAsync(CertificateFile certificate) =>
            await ConnectionManager.SendCertificateAsync(certificate, SelectedGizmo);

        public async Task<SendFileResults> SendFirmwareToDeviceAsync(FirmwareFile firmware) =>
            await ConnectionManager.SendFirmwareAsync(firmware, SelectedGizmo);

        /// <summary>
        /// The config is checked for null before any network call; the overload below sends it to
        /// the selected device.
        /// </summary>
        public async Task<bool> SendHostedConfigAsync(HostedConfig config, Gizmo gizmo)
        {
            ArgumentNullException.ThrowIfNull(config, nameof(config));

            return await ConnectionManager.SetHostedConfigAsync(config, gizmo);
        }

        public async Task<bool> SendHostedConfigAsync(HostedConfig config)
        {
            return await SendHostedConfigAsync(config, SelectedGizmo);
        }

        public async Task<bool> SendNetworkInfoAsync(NetworkInformation networkInfo)
        {
            return await ConnectionManager.SetNetworkInformation(networkInfo, SelectedGizmo);
        }

        /// <summary>
        /// Waits on the selected device's Gizmo and makes no HasDevice check.
        /// </summary>
        public async Task<bool> WaitForRebootAsync()
        {
            return await ConnectionManager.WaitForRebootAsync(SelectedGizmo);
        }

        #region Remembered Devices
        /// <summary>
        /// Returns true without writing when remembering is off. It returns false for an empty
        /// list, and the existing file is kept in that case because the delete comes after this
        /// check.
        /// </summary>
        public async Task<bool> SaveRememberedDeviceFileAsync(ObservableCollection<Device> deviceList)
        {
            if (!Global.RememberDevices) { return true; }

            const string currentMethod = nameof(SaveRememberedDeviceFileAsync);
            _logger.LogInformation("{CurrentMethod}()", currentMethod);

            try
            {
                if (deviceList.Count == 0)
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "No devices to save");
                    return false;
                }

                // The old file is deleted before the new content is written, so an exception
                // during serialization or writing leaves no file.
                await ClearRememberedDeviceFileAsync();

                List<RememberedDevice> remDevices = new List<RememberedDevice>();
                foreach (var device in deviceList)
                {
                    // Each listed device is converted to its stored form one for one; entries are
                    // not deduplicated here.
                    RememberedDevice rememberedDevice = new RememberedDevice(device);

                    remDevices.Add(rememberedDevice);
                }

                var buffer = JsonSerializer.Serialize(remDevices, Global.SerializationOptions);

                // This overload writes to the base Filename set in Init, which is the
                // remembered-devices file.
                await WriteLinesAsync(buffer);

                return true;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty list when remembering is off or the file is missing or empty. On an
        /// exception it returns the devices converted before it.
        /// </summary>
        public List<Device> LoadRememberedDeviceFile()
        {
            var devices = new List<Device>();

            if (!Global.RememberDevices) return devices;

            string buffer = string.Empty;
            const string currentMethod = nameof(LoadRememberedDeviceFile);

            _logger.LogInformation("{CurrentMethod}()", currentMethod);

            try
            {
                if (!File.Exists(FullPath(Filename)))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "Unable to find list of remembered devices");
                    return devices;
                }

                // This is expecting a JSON formatted List<RememberedDevice> in the file
                buffer = ReadLines();
                if (string.IsNullOrEmpty(buffer))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "Remembered devices file is empty");
                    return devices;
                }

                var remDevices = RememberedDevice.DeserializeList(buffer);
                foreach (RememberedDevice remDevice in remDevices)
                {
                    // Each stored entry becomes a Device, and its saved info items are added on
                    // top with the true flag.
                    var device = new Device(remDevice);
                    device.Add(remDevice.InfoItems, true);

                    devices.Add(device);
                }

                return devices;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, buffer, e);
                return devices;
            }
        }

        /// <summary>
        /// Reads and parses the whole file just to count entries. The result is 0 when remembering
        /// is off, when the file is missing or empty, and on any exception.
        /// </summary>
        public int GetRememberedDeviceCount()
        {
            if (!Global.RememberDevices) return 0;

            string buffer = string.Empty;
            const string currentMethod = nameof(GetRememberedDeviceCount);

            try
            {
                if (!File.Exists(FullPath(Filename)))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "Unable to find list of remembered devices");
                    return 0;
                }

                // This is expecting a JSON formatted device list in the file
                buffer = ReadLines();
                if (string.IsNullOrEmpty(buffer))
                {
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "Remembered devices file is empty");
                    return 0;
                }

                var devices = Device.DeserializeList(buffer);

                return devices.Count;
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, buffer, e);
                return 0;
            }
        }
        /// <summary>
        /// Does nothing when remembering is off. A failed delete is only logged, and
        /// SaveRememberedDeviceFileAsync goes on to write regardless.
        /// </summary>
        public async Task ClearRememberedDeviceFileAsync()
        {
            if (!Global.RememberDevices) return;

            const string currentMethod = nameof(ClearRememberedDeviceFileAsync);

            try
            {
                await Task.Yield();

                string fpath = FullPath(Filename);
                if (File.Exists(fpath)) File.Delete(fpath);
            }
            catch (Exception e)
            {
                LogException(_logger, currentMethod, e);
            }
        }
        #endregion Remembered Devices

        #endregion

        #region Shared Repository Methods
        /// <summary>
        /// Steps run in a fixed order and stop at the first failure. A false result can therefore
        /// leave the device partly reset, for instance with points and events cleared but schedules
        /// untouched.
        /// </summary>
        public async Task<bool> LoadFactoryDefaultConfigAsync()
        {
            if (!HasDevice)
            {
                _logger.LogInformation("{CurrentMethod}({Message})", nameof(LoadFactoryDefaultConfigAsync), "No device selected");
                return false;
            }

            Gizmo gizmo = SelectedGizmo;

            // ACE 2.0 requests that the password be changed to the standard one... so handle that first.
            if (gizmo.IsPlus && gizmo.Password == gizmo.SerialNumber)
            {
                // then we're going to fail to load config, so first set the password
                if (!await ConnectionManager.SetWebUserAsync(Global.EIDCPlusPassword, gizmo)) return false;

                // Both the selected device and the Gizmo used by the following calls are given the
                // new password, so they agree from here on.
                _selectedDevice.Password = gizmo.Password = Global.EIDCPlusPassword;    // update the selected device password
                gizmo.State = ConnectionType.None;  // make sure a login happens
            }

            // Point, event and schedule records are all cleared before anything is added back.
            if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.Point, gizmo)) return false;
            if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.Event, gizmo)) return false;
            if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.Schedule, gizmo)) return false;

            // Two schedules are re-added after the clear; either one failing stops the reset
            // before formats and points are written.
            if (!await ConnectionManager.AddScheduleAsync(Schedule.Never, gizmo)) return false;
            if (!await ConnectionManager.AddScheduleAsync(Schedule.Always, gizmo)) return false;

            // Formats go down before the point table, which is written last and ends with a
            // point-engine reset.
            if (!await DefineWiegandFormatsAsync()) return false;

            return await DefinePointTableAsync();
        }

        /// <summary>
        /// Same pattern as the commands below: false without a selection, otherwise the result of
        /// the device call.
        /// </summary>
        public async Task<bool> LockAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.LockAsync(SelectedGizmo);
            return result;
        }

        public async Task<bool> MomentaryUnlockAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.MomentaryUnlockAsync(SelectedGizmo);
            return result;
        }

        public async Task<bool> RebootAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.RebootAsync(SelectedGizmo);
            return result;
        }

        public async Task<bool> ReflashAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.ReflashAsync(SelectedGizmo);
            return result;
        }
        /// <summary>
        /// isManaged is passed straight through; the selection rule matches the other commands.
        /// </summary>
        public async Task<bool> ResetDatabaseAsync(bool isManaged)
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.ResetDatabaseAsync(isManaged, SelectedGizmo);
            return result;
        }
        /// <summary>
        /// The index is set to -1 before the device call, so it stays reset even when clearing the
        /// log records fails.
        /// </summary>
        public async Task<bool> ResetEventsAsync()
        {
            if (!HasDevice) { return false; }
            _selectedDevice.EventList.LastEventPulledIndex = -1;
            return await ConnectionManager.ClearRecordsAsync(RecordTypes.Log, SelectedGizmo);
        }

        public async Task<bool> RevertToScheduleAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.RevertToScheduleAsync(SelectedGizmo);
            return result;
        }

        public async Task<bool> SetTimeAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.SetTimeAsync(SelectedGizmo);
            return result;
        }

        /// <summary>
        /// Needs the selected device's inputs and outputs to have been read; with an empty
        /// InputsOutputs it returns false without a call.
        /// </summary>
        public async Task<bool> ToggleBuzzerAsync()
        {
            if (!HasDevice || _selectedDevice.InputsOutputs.IsEmpty) return false;

            return await ConnectionManager.ToggleInputAsync(_selectedDevice.InputsOutputs.BUZ, SelectedGizmo);
        }

        /// <summary>
        /// Raises status text and sends the toggle for the given point to SelectedGizmo; there is
        /// no HasDevice check and no result is returned.
        /// </summary>
        public async Task TogglePointAsync(InputOutput ioPoint)
        {
            _logger.LogInformation("{CurrentMethod}({Param0})", nameof(TogglePointAsync), ioPoint.Name);
            await OnStatusUpdateAsync(string.Format(DisplayStrings.TogglingPoint, ioPoint.Name));

            await ConnectionManager.ToggleInputAsync(ioPoint, SelectedGizmo);
        }

        public async Task<bool> UnlockAsync()
        {
            bool result = HasDevice;
            if (result) result = await ConnectionManager.UnlockAsync(SelectedGizmo);
            return result;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns the addresses that answered. An empty input and a thrown scan both give an empty
        /// list, which DiscoverAsync treats as a block with no devices.
        /// </summary>
        private async Task<ICollection<string>> PingAddresses(List<string> ipAddresses)
        {
            const string currentMethod = nameof(PingAddresses);

            if (ipAddresses.Count == 0)
            {
                _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, "No IP Addresses provided to ping");
                return new List<string>();
            }

            // The range text comes from the first and last entries, so it describes the block only
            // when the list is in address order.
            string first = ipAddresses[0],
                last = ipAddresses[^1];

            string addressRange = NetworkFamily.GetRange(first, last);
            _logger.LogInformation("{CurrentMethod}({Param0})", currentMethod, addressRange);

            string message = string.Format(DisplayStrings.CheckingIPAddress, ipAddresses.Count, ipAddresses.Count == 1 ? DisplayStrings.IPAddress : DisplayStrings.IPAddresses, addressRange);
            _logger.LogDebug("{CurrentMethod}({Message})", currentMethod, message);

            await OnStatusUpdateAsync(message);

            try
            {
                // The whole block is probed in one call; the returned count picks the singular or
                // plural message.
                ICollection<string> goodIPAddresses = await _discoverDevices.FindActiveIPAddressesAsync(ipAddresses);

                if (goodIPAddresses.Count == 1) message = string.Format(DisplayStrings.AddressBlockSingle);
                else message = string.Format(DisplayStrings.AddressBlockPlural, goodIPAddresses.Count);
                message += $" ({addressRange})";

                _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);
                await OnStatusUpdateAsync(message);

                return goodIPAddresses;
            }
            catch (Exception ex)
            {
                string detail = "Error pinging IP Addresses: " + string.Join(", ", addressRange);
                LogException(_logger, currentMethod, detail, true, ex);
                return new List<string>();
            }
        }

        /// <summary>
        /// Works out each device's MAC address concurrently and returns only devices that either
        /// reported a MAC with the expected prefix or answered without a readable MAC. ARP is
        /// skipped when bypassARPTable is true. goodDevices is a plain List, so every add is
        /// locked.
        /// </summary>
        private async Task<ICollection<Device>> GetMACAddressesAsync(List<Device> devices, bool bypassARPTable)
        {
            const string currentMethod = nameof(GetMACAddressesAsync);

            ICollection<Device> goodDevices = new List<Device>();

            string message = string.Empty;

            await Parallel.ForEachAsync(devices, async (Device device, CancellationToken cancellationToken) =>
            {
                // Starts as the "UNKNOWN" placeholder, which is what stays in place when ARP is
                // bypassed.
                string macAddress = "UNKNOWN";

                if (!bypassARPTable)
                {
                    _arp.SendARPRequest(device.IPAddress, out macAddress);
                }

                // This isn't the fastest way to determine the type of device, but it's the most reliable
                // We will try to get the MAC address from the device using the current IsPlus setting
                // If this fails and we do have a valid response, we will switch the IsPlus setting and try again
                if (Global.IsUnknown(macAddress))
                {
                    var macResponse = await ConnectionManager.GetMACAddressAsync(device.Gizmo);

                    // A non-device answer is marked with the "BADNESS" sentinel so this device is
                    // skipped further down. Otherwise a success gives the device's MAC, and a
                    // failed call that still returned raw text gives Undetermined, meaning
                    // something answered.
                    if (device.Gizmo.IsADevice == false)
                    {
                        macAddress = "BADNESS";
                    }
                    else if (macResponse.Success)
                    {
                        macAddress = macResponse.Data;
                    }
                    else if (macResponse.RawResponse.Length > 0)
                    {
                        macAddress = DisplayStrings.Undetermined;
                    }
                }

                // Check if the device is a ACE or ACE 2.0
                // if not, try to get the MAC using the other URL
                if (Global.IsUnknownOrUndetermined(macAddress))
                {
                    // The retry switches the Gizmo to non-plus and asks again. A device that
                    // answers only this second query is then recorded as non-plus.
                    device.Gizmo.IsPlus = false;
                    var macResponse = await ConnectionManager.GetMACAddressAsync(device.Gizmo);
                    if (macResponse.Success)
                    {
                        macAddress = macResponse.Data;
                    }
                    else if (macResponse.RawResponse.Length > 0)
                    {
                        macAddress = DisplayStrings.Undetermined;
                    }
                }

                // Written back after both attempts, so later discovery and saving use the setting
                // that was last tried.
                device.IsPlus = device.Gizmo.IsPlus;

                if (string.Equals(macAddress, "BADNESS", StringComparison.OrdinalIgnoreCase))
                {
                    var msg = $"Received a web page for device at {device.IPAddress}, not an EIDC device, skipping";
                    _logger.LogDebug("{CurrentMethod}({Message})", currentMethod, msg);
                    return;
                }

                // Undetermined devices are kept so discovery can still be attempted without a MAC;
                // they keep their placeholder serial.
                if (string.Equals(macAddress, DisplayStrings.Undetermined, StringComparison.OrdinalIgnoreCase))
                {
                    message = "Unable to determine the MACAddress yet, but the device did respond, so proceeding";
                    _logger.LogInformation("{CurrentMethod}({Message})", currentMethod, message);
                    lock (goodDevices)
                    {
                        goodDevices.Add(device);
                    }
                }
                else if (Global.IsUnknown(macAddress))
                {
                    // Devices with neither a MAC nor a response are dropped with only a debug log.
                    string unknownMessage = string.Format(DisplayStrings.UnknownMACAddress, device.IPAddress);
                    _logger.LogDebug("{CurrentMethod}({Message})", currentMethod, unknownMessage);
                }
                else if (macAddress.Replace(".", "").Replace("-", "").Substring(0, 6) != "0014E4") // Device Engines unique MACAdress base
                {
                    // Example: "AA-BB-CC-11-22-33" becomes "AABBCC112233", and its first six
                    // characters "AABBCC" are compared with the fixed prefix. A mismatch is logged
                    // and the device dropped.
                    string invalidMessage = string.Format(DisplayStrings.InvalidMACAddress, macAddress, device.IPAddress);
                    _logger.LogDebug("{CurrentMethod}({Message})", currentMethod, invalidMessage);
                }
                else
                {
                    _logger.LogInformation("{CurrentMethod} - MACAddress for IP Address ({IPAddress}) is {MACAddress}", currentMethod, device.IPAddress, macAddress);
                    device.MACAddress = macAddress;

                    // The serial number is derived from the MAC, so these devices reach
                    // OnAddDeviceAsync and SortList with a real serial instead of the placeholder.
                    device.SerialNumber = SerialNumberUtility.ConvertMACAddressToSerial(macAddress, out string methodMsg);

                    if (!string.IsNullOrEmpty(methodMsg))
                    {
                        _logger.LogInformation("{CurrentMethod}({Message})", nameof(SerialNumberUtility.ConvertMACAddressToSerial), methodMsg);
                    }

                    lock (goodDevices)
                    {
                        goodDevices.Add(device);
                    }
                }
            });

            return goodDevices;
        }
        private ObservableCollection<Device> SortList()
        {
            // Placeholder serials sort as 0, so undiscovered devices come first, and the order is
            // numeric, not textual. Example: UNKNOWN, "1203" and "57" sort as UNKNOWN, 57, 1203.
            // Other serials must be numeric text for int.Parse. A new collection is built on every
            // call.
            return new ObservableCollection<Device>(_devices.OrderBy(d => int.Parse(d.SerialNumber == "UNKNOWN" ? "0" : d.SerialNumber)));
        }
        #endregion

        /// <summary>
        /// Builds eight format records whose Index values run 0 to 7 from r++ and sends them in one
        /// call; the method returns that call's result.
        /// </summary>
        private async Task<bool> DefineWiegandFormatsAsync()
        {
            var wiegandFormats = new List<WiegandFormatPointRecord>();

            ushort r = 0;

            // Eight wiegand formats... they can be arbitrary, but these are the common ones we use

            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "Wiegand 40-bit PIV",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 0,
                Bits = 40,
                CardStart = 17,
                CardLength = 24,
                SiteStart = 1,
                SiteLength = 16,
                EvenMaskValue = 0,
                OddMaskValue = 0,
                ParityEnabled = 0,
            });

            // 0x1FFFF sets bits 0 to 16 and 0x3FFFE0000 bits 17 to 33, splitting the 34 bits into
            // two halves of 17. Counting from 1, the site field covers bits 2 to 17 and the card
            // field 18 to 33, leaving the first and last bit outside both.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "Wiegand 34-bit format",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 0,
                Bits = 34,
                CardStart = 18,
                CardLength = 16,
                SiteStart = 2,
                SiteLength = 16,
                EvenMaskValue = 0x3FFFE0000,
                OddMaskValue = 0x1FFFF,
                ParityEnabled = 1
            });

            // 0x1FFF sets bits 0 to 12 and 0x3FFE000 bits 13 to 25, two halves of 13 bits.
            // Counting from 1, the site field covers bits 2 to 9 and the card field 10 to 25. This
            // is the only format with Bidirectional set.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "Wiegand 26-bit format",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 1,
                Bits = 26,
                CardStart = 10,
                CardLength = 16,
                SiteStart = 2,
                SiteLength = 8,
                EvenMaskValue = 0x3FFE000,
                OddMaskValue = 0x1FFF,
                ParityEnabled = 1
            });

            // The card field is the whole 4 bits and the site length is 0, so no site value is
            // taken.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "ProxPro Keypad 4-bit key",
                PinCode = 1, // 1 == only 4-bit data
                Bidirectional = 0,
                Bits = 4,
                CardStart = 1,
                CardLength = 4,
                SiteStart = 1,
                SiteLength = 0,
                EvenMaskValue = 0,
                OddMaskValue = 0,
                ParityEnabled = 1,
            });

            // Parity is off with zero masks; site bits 1 to 13 and card bits 14 to 27 together
            // fill all 27 bits.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "Indala 27-bit",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 0,
                Bits = 27,
                CardStart = 14,
                CardLength = 14,
                SiteStart = 1,
                SiteLength = 13,
                EvenMaskValue = 0x0,
                OddMaskValue = 0x0,
                ParityEnabled = 0,
            });

            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "Indala 29-bit",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 0,
                Bits = 29,
                CardStart = 15,
                CardLength = 15,
                SiteStart = 1,
                SiteLength = 14,
                EvenMaskValue = 0x0,
                OddMaskValue = 0x0,
                ParityEnabled = 0,
            });

            // The card field is bits 5 to 8, the last 4 of the 8 bits.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "8-bit burst key",
                PinCode = 1, // 1 == only 4-bit data
                Bidirectional = 0,
                Bits = 8,
                CardStart = 5,
                CardLength = 4,
                SiteStart = 1,
                SiteLength = 0,
                EvenMaskValue = 0,
                OddMaskValue = 0,
                ParityEnabled = 1,
            });

            // Counting from 1, the site field covers bits 2 to 14 and the card field 15 to 34 of
            // 35; parity is off with zero masks.
            wiegandFormats.Add(new WiegandFormatPointRecord
            {
                Index = r++,
                Name = "35-bit corporate 1000",
                PinCode = 0, // 0 == data can be 4-bits or 8-bits
                Bidirectional = 0,
                Bits = 35,
                CardStart = 15,
                CardLength = 20,
                SiteStart = 2,
                SiteLength = 13,
                EvenMaskValue = 0x0,
                OddMaskValue = 0x0,
                ParityEnabled = 0,
            });

            // If this single call fails the reset stops; the formats are not kept locally.
            if (!await ConnectionManager.AddWiegandFormatsAsync(wiegandFormats, SelectedGizmo)) return false;

            return true;
        }

        /// <summary>
        /// Builds the point table for the selected device, sends it, mirrors it into the device's
        /// PointEngine and resets the engine. Addresses come from counters, so the plus layout,
        /// which lacks two points, has no gaps.
        /// </summary>
        private async Task<bool> DefinePointTableAsync()
        {
            const string currentMethod = nameof(DefinePointTableAsync);

            var points = new List<IBasePoint>();

            Gizmo gizmo = _selectedDevice.Gizmo;
            bool isPlus = gizmo.IsPlus;

            // Used for easily changing fuctional block addresses
            // if either the ACE1.0 or 2.0 changes
            int r = 0; // region
            var syspt = r++;
            var drvpt = r++;
            var evtpt = r++;
            var schedpt = r++;
            // On plus devices dvcpt and apbcompt are 0 and use up no address, which shifts every
            // later point down by two. Example: inppt1 is 7 and minterm2pt 32 otherwise, but 5 and
            // 30 on plus. The two 0 values overlap syspt, but neither point is added on plus.
            var dvcpt = isPlus ? 0 : r++;      // Plus doesn't use DeviceManager
            var apbmgrpt = r++;
            var apbcompt = isPlus ? 0 : r++;   // Plus doesn't use APBCommunicationPoint
            var inppt1 = r++;
            var inppt2 = r++;
            var inppt3 = r++;
            var inppt4 = r++;
            var tmppt = r++;
            var outpt1 = r++;
            var outpt2 = r++;
            var outpt3 = r++;
            var outpt4 = r++;
            var outpt5 = r++;
            var outpt6 = r++;
            var rdrpt1 = r++;
            var rdrpt2 = r++;
            var sasvcpt = r++;
            var trgpt1 = r++;
            var trgpt2 = r++;
            var trgpt3 = r++;
            var sublspt1 = r++;
            var sublspt2 = r++;
            var dotlpt = r++;
            var alasvcpt = r++;
            var alatrgpt = r++;
            var altsublspt = r++;
            var mintermpt = r++;
            var publspt = r++;
            var minterm2pt = r++;

            // These are the sub-addresses (used like r, c index in two dimensional arrays)
            int c = 10;
            // Sub-addresses run 10 to 14 from c++, while the output control values below are fixed
            // at 16 to 21 instead of counted.
            var trigmode = c++;
            var subaddr = c++;
            var addevent = c++;
            var oldctrl = c++;
            var tmpmgrsub0 = c++;

            var AcceptBlk = 16;
            var EntryMotorCtrlBit = 17;
            var ExitMotorCtrlBit = 18;
            var EntryMotorStatusBit = 19;
            var ExitMotorStatusBit = 20;
            var EntryElevatorCtrlBit = 21;

            try
            {
                // Starting addresses of the point groups
                points.Add(new SystemManagerPoint(syspt));
                // The driver point is given both readers, the tamper point, four inputs and six
                // outputs in this argument order; the layout above feeds all of these references.
                points.Add(new DriverPoint(drvpt,
                                                           rdrpt1, rdrpt2,
                                                           tmppt,
                                                           inppt1, inppt2, inppt3, inppt4,
                                                           outpt1, outpt2, outpt3, outpt4, outpt5, outpt6));   // DriverPoint contains the IOTable
                points.Add(new EventManagerPoint(evtpt));
                points.Add(new ScheduleManagerPoint(schedpt));
                if (!isPlus) points.Add(new DeviceManagerPoint(dvcpt));     // Plus doesn't use DeviceManager
                points.Add(new APBManagerPoint(apbmgrpt));
                if (!isPlus) points.Add(new APBCommunicationPoint(apbcompt));   // Plus doesn't use APBCommunicationPoint

                // Input points to trigger functions
                points.Add(new InputPoint(inppt1, alatrgpt, subaddr, drvpt, 1));
                points.Add(new InputPoint(inppt2, trgpt3, addevent, drvpt, 2));
                points.Add(new InputPoint(inppt3, oldctrl, drvpt, 3));
                points.Add(new InputPoint(inppt4, tmpmgrsub0, drvpt, 4));
                points.Add(new TamperPoint(tmppt, trigmode, drvpt));    // EnclosureTamper

                // Output points linked to the door driver
                points.Add(new OutputPoint(outpt1, AcceptBlk, drvpt, OutputMode.Pulse, sublspt1, 1));
                // Outputs 1 and 3 are given sublspt1, whose list below names outpt3 and outpt1;
                // the other outputs get no list.
                points.Add(new OutputPoint(outpt2, EntryMotorCtrlBit, drvpt, OutputMode.Pulse, 2));
                points.Add(new OutputPoint(outpt3, ExitMotorCtrlBit, drvpt, OutputMode.Pulse, sublspt1, 3));
                points.Add(new OutputPoint(outpt4, EntryMotorStatusBit, drvpt, OutputMode.Pulse, 4));
                points.Add(new OutputPoint(outpt5, ExitMotorStatusBit, drvpt, OutputMode.Pulse, 5));
                points.Add(new OutputPoint(outpt6, EntryElevatorCtrlBit, drvpt, OutputMode.Pulse, 6));

                // Two readers
                points.Add(new ReaderPoint(rdrpt1, trgpt1, drvpt, CardReaderDirection.Entry, CardReaderMode.IDPlusPIN)); // Entry
                // The exit reader uses ID mode, while the entry reader above uses IDPlusPIN.
                points.Add(new ReaderPoint(rdrpt2, trgpt2, drvpt, CardReaderDirection.Exit, CardReaderMode.ID));      // Exit

                // Every address is assigned above before any point is built, so points can refer
                // to ones added later in the list, such as the DOTL and subscriber lists here.
                points.Add(new AccessServicePoint(sasvcpt, publspt, sublspt1, sublspt2, trgpt1, inppt1, dotlpt));

                // Triggers
                /* trgpt1: entry reader to AccessServicePoint */
                points.Add(new TriggerPoint(trgpt1, rdrpt1, sasvcpt));

                /* trgpt2: exit reader to AccessServicePoint */
                points.Add(new TriggerPoint(trgpt2, rdrpt2, sasvcpt));

                /* trgpt3: second input to AccessServicePoint */
                points.Add(new TriggerPoint(trgpt3, inppt2, sasvcpt));

                // Subscriber lists
                points.Add(new SubscriberListPoint(sublspt1, new[] { outpt3, outpt1 }));
                points.Add(new SubscriberListPoint(sublspt2, new[] { outpt4 }));

                // dotl point for the AccessServicePoint
                points.Add(new DOTLPoint(dotlpt, sasvcpt, 0, minterm2pt));

                /* alasvcpt subscribes to alatrgpt */
                points.Add(new AlarmServicePoint(alasvcpt, alatrgpt, 5, altsublspt, mintermpt));

                // alatrgpt periodically triggers alasvcpt
                points.Add(new TriggerPoint(alatrgpt, inppt1, alasvcpt, TriggerMode.Periodic, 5, 0));

                // altsublspt points to one output to set
                points.Add(new SubscriberListPoint(altsublspt, new[] { outpt2 }));

                // Minterm to enable AND operator on events
                points.Add(new MinTermPoint(mintermpt, new List<int>() { inppt3, dotlpt, sasvcpt }, new List<bool>() { true, true, true }));

                points.Add(new PublisherListPoint(publspt, new List<int> { inppt1 }));

                // Minterm to enable AND operator on events
                points.Add(new MinTermPoint(minterm2pt, 8));

                // Load the table into the ACE
                if (!await ConnectionManager.AddPointsAsync(points, gizmo))
                    return false;

                // Update the device to the new point table
                _selectedDevice.PointEngine.Clear();
                // The local copy is replaced only after the device accepted the table, so a failed
                // send leaves PointEngine unchanged. The engine reset comes last and its result is
                // returned, so false can also mean the table loaded but the reset failed.
                _selectedDevice.PointEngine.AddRange(points);

                return await ConnectionManager.ResetPointEngineAsync(gizmo);
            }
            catch (Exception e)
            {
                // Any exception gives false. If it comes from the final reset, PointEngine has
                // already been replaced.
                LogException(_logger, currentMethod, e);
                return false;
            }
        }

        /// <summary>
        /// Generates a new HostedConfig file... create the file, delete existing for new
        /// </summary>
        /// <returns>The new blank HostedConfig</returns>
        private async Task<HostedConfig> GenerateBlankHostedConfigFileAsync()
        {
            // The blank config is saved over the file and returned even if the save failed, since
            // the save result is ignored.
            var result = new HostedConfig(false);
            await SaveHostedConfigAsync(result);

            return result;
        }
    }
}
