using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.REST;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response.Models;
using Connect.Models.TCP;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.Repositories;

/// <summary>
/// Holds the discovered device list and the selected device. It also holds the local networks and a
/// per-IP cache of ping and MAC results, and saves discovery settings, hosted config, network nodes
/// and remembered devices as site-specific files under the app data directory.
/// </summary>
public sealed class DeviceRepository : BaseRepository, IDeviceRepository, IRepository
{
	#region fields

	private ILogger<DeviceRepository> _logger;

	private Lazy<ISiteRepository> _siteRepository;

	private IARP _arp;

	private readonly ObservableCollection<Device> _devices;

	private readonly string _baseHostedConfigFilename;
	private readonly string _baseNetworkNodesFilename;
	private readonly string _baseDevicesFilename;
	private readonly string _baseDiscoverFilename;

	private Device _selectedDevice;

	private readonly AvailableNetworks _availableNetworks;
	private NetworkNodeDict _networkNodes;

	private double _progressAmountPerDevice;
	private DiscoverData _discoverData;

	#endregion Fields

	#region Events

	public event AddDeviceEventHandler AddDeviceAsync;

	public event ClearDeviceListEventHandler ClearDeviceListAsync;

	public event StatusTextEventHandler StatusUpdateAsync;

	public event UpdateDeviceEventHandler UpdateDeviceAsync;

	public event DiscoverEventHandler DiscoverStartedAsync;

	public event DiscoverEventHandler DiscoverCompletedAsync;

	public event ProgressUpdateEventHandler ProgressUpdateAsync;

	#endregion Events

	#region Properties

	/// <summary>
	/// _selectedDevice is never null. Every reset assigns new Device(true), which this check treats
	/// as "no device".
	/// </summary>
	private bool HasDevice => !_selectedDevice.IsEmpty;

	private Gizmo SelectedGizmo => _selectedDevice.Gizmo;

	public Device SelectedDevice => _selectedDevice;

	public ObservableCollection<Device> Devices => _devices;

	public AvailableNetworks AvailableNetworks => _availableNetworks;

	public double DiscoverProgress { get; set; }

	#endregion Properties

	#region Constructors and core structure

	public DeviceRepository(ILogger<DeviceRepository> logger, IConnectionManager connectionManager,
		Lazy<ISiteRepository> siteRepository, IARP arp)
		: base(logger, connectionManager)
	{
		_logger = logger;
		_siteRepository = siteRepository;
		_arp = arp;
		_devices = [];
		_selectedDevice = new Device(true);
		_availableNetworks = new AvailableNetworks();
		_networkNodes = [];
		_discoverData = new DiscoverData(true);
		_baseHostedConfigFilename = "savedConfig.json";
		_baseNetworkNodesFilename = "networkNodes.json";
		_baseDevicesFilename = "devices.json";
		_baseDiscoverFilename = "discover.json";
	}

	/// <summary>
	/// ConnectionManager.Init runs on every call, before the guards below. With setObjects true,
	/// handlers are wired only once. With false, the list, selection and networks are cleared and
	/// the handlers are unhooked.
	/// </summary>
	public override void Init(bool setObjects)
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
		base.Init(setObjects);

		LogInformation("Initializing ConnectionManager");
		ConnectionManager.Init(setObjects);

		if (setObjects)
		{
			// This guard keeps a second Init(true) from subscribing the same handlers twice, which
			// would double every status and update event.
			if (_initialized)
				return;

			Filename = _baseDevicesFilename;

			ConnectionManager.StatusUpdateAsync += ConnectionManager_StatusText;
			ConnectionManager.UpdateDeviceAsync += ConnectionManager_UpdateDevice;
			// Networks must be fetched first, because LoadNetworkNodesFromDisk checks each node's
			// network against AvailableNetworks.
			FetchAvailableNetworks();
			LoadNetworkNodesFromDisk();
			_initialized = true;
		}
		else
		{
			if (_disposed)
				return;

			_devices.Clear();

			_selectedDevice = new Device(true);
			_availableNetworks.Clear();

			ConnectionManager.StatusUpdateAsync -= ConnectionManager_StatusText;
			ConnectionManager.UpdateDeviceAsync -= ConnectionManager_UpdateDevice;
		}
	}

	#endregion Constructors and core structure

	#region Event Handlers

	/// <summary>
	/// The site repository is resolved only the first time a file name is needed.
	/// </summary>
	private string GetSiteFilename(string baseFilename) => _siteRepository.Value.GetSiteSpecificFilename(baseFilename);

	private async Task ConnectionManager_StatusText(object sender, StatusTextEventArgs e)
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(ConnectionManager_StatusText), e.Message);
		await OnStatusUpdateAsync(e.Message);
	}

	private async Task ConnectionManager_UpdateDevice(object sender, DeviceEventArgs e)
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(ConnectionManager_UpdateDevice), e.Device.ToString());
		await OnUpdateDeviceAsync(e.Device);
	}

	/// <summary>
	/// Duplicates are matched by IP address first, then by serial number, except "UNKNOWN". A
	/// duplicate raises an update event for the new object and the list entry is left as it is.
	/// </summary>
	private async Task OnAddDeviceAsync(Device device)
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(OnAddDeviceAsync), device);

		if (_devices.Any(d => d.IPAddress == device.IPAddress))
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
				nameof(OnAddDeviceAsync),
				"Device with this IP Address already exists in the list: ",
				device.IPAddress);

			await OnUpdateDeviceAsync(device);
			return;
		}

		if (!string.Equals(device.SerialNumber, "UNKNOWN", StringComparison.OrdinalIgnoreCase) &&
			_devices.Any(d => d.SerialNumber == device.SerialNumber))
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
				nameof(OnAddDeviceAsync),
				"Device with this Serial Number already exists in the list: ",
				device.SerialNumber);

			await OnUpdateDeviceAsync(device);
			return;
		}

		// Numeric serials are kept in ascending order, and non-numeric serials go to the end.
		// Existing non-numeric entries count as 0 and are passed over. Example: with 100 and 300
		// in the list, adding 200 breaks at 300 and inserts at index 1.
		if (!int.TryParse(device.SerialNumber, out int numericSerialNumber))
		{
			_devices.Add(device);
		}
		else
		{
			int insertIndex = 0;
			for (int i = 0; i < _devices.Count; i++)
			{
				if (!int.TryParse(_devices[i].SerialNumber, out int existingSerial))
				{
					insertIndex = i + 1;
				}
				if (existingSerial > numericSerialNumber)
					break;
				insertIndex = i + 1;
			}
			_devices.Insert(insertIndex, device);
		}

		if (AddDeviceAsync != null)
		{
			// Handlers are awaited one at a time in subscription order. An exception in one skips
			// the rest and reaches the caller. The other On...Async raisers below follow the same
			// pattern.
			Delegate[] invocationList = AddDeviceAsync.GetInvocationList();
			foreach (AddDeviceEventHandler handler in invocationList.Cast<AddDeviceEventHandler>())
			{
				await handler(this, new DeviceEventArgs(device));
			}
		}

		// Yields even when nobody is subscribed, so the caller always resumes asynchronously.
		await Task.Yield();
	}

	private async Task OnClearDeviceListAsync()
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₀", nameof(OnClearDeviceListAsync));
		_devices.Clear();

		if (ClearDeviceListAsync != null)
		{
			Delegate[] invocationList = ClearDeviceListAsync.GetInvocationList();
			foreach (ClearDeviceListEventHandler handler in invocationList.Cast<ClearDeviceListEventHandler>())
			{
				await handler(this, new EventArgs());
			}
		}
		await Task.Yield();
	}

	private async Task OnStatusUpdateAsync(string statusText)
	{
		if (StatusUpdateAsync != null)
		{
			Delegate[] invocationList = StatusUpdateAsync.GetInvocationList();
			foreach (StatusTextEventHandler handler in invocationList.Cast<StatusTextEventHandler>())
			{
				await handler(this, new StatusTextEventArgs(statusText));
			}
		}
		await Task.Yield();
	}

	private async Task OnUpdateDeviceAsync(Device device)
	{
		if (UpdateDeviceAsync != null)
		{
			Delegate[] invocationList = UpdateDeviceAsync.GetInvocationList();
			foreach (UpdateDeviceEventHandler handler in invocationList.Cast<UpdateDeviceEventHandler>())
			{
				await handler(this, new DeviceEventArgs(device));
			}
		}
		await Task.Yield();
	}

	private async Task OnDiscoveryStartedAsync()
	{
		await OnProgressUpdateAsync(0);

		if (DiscoverStartedAsync != null)
		{
			Delegate[] invocationList = DiscoverStartedAsync.GetInvocationList();
			foreach (DiscoverEventHandler handler in invocationList.Cast<DiscoverEventHandler>())
			{
				await handler(this, new EventArgs());
			}
		}
		await Task.Yield();
	}

	private async Task OnDiscoverCompletedAsync()
	{
		// The handlers see 1 as the final value. DiscoverProgress is then reset to 0 so the next
		// run starts from zero.
		await OnProgressUpdateAsync(1);

		DiscoverProgress = 0;

		if (DiscoverCompletedAsync != null)
		{
			Delegate[] invocationList = DiscoverCompletedAsync.GetInvocationList();
			foreach (DiscoverEventHandler handler in invocationList.Cast<DiscoverEventHandler>())
			{
				await handler(this, new EventArgs());
			}
		}
		await Task.Yield();
	}

	private async Task OnProgressUpdateAsync(double progress)
	{
		DiscoverProgress = progress;
		if (ProgressUpdateAsync != null)
		{
			Delegate[] invocationList = ProgressUpdateAsync.GetInvocationList();
			foreach (ProgressUpdateEventHandler handler in invocationList.Cast<ProgressUpdateEventHandler>())
			{
				await handler(this, new ProgressUpdateEventArgs(progress));
			}
		}
		await Task.Yield();
	}

	#endregion Event Handlers

	#region Public Methods

	/// <summary>
	///     Asynchronously clears the remembered device list file from site-specific storage.
	/// </summary>
	public async Task ClearRememberedDeviceFileAsync()
	{
		// Does nothing when remembering is off, so an existing file is left in place.
		if (!AppSettings.RememberDevices)
			return;

		string currentMethod = nameof(ClearRememberedDeviceFileAsync);
		try
		{
			await Task.Yield();
			string baseFilePath = FullPath(GetSiteFilename(_baseDevicesFilename));
			if (File.Exists(baseFilePath))
				File.Delete(baseFilePath);
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
	}
	/// <summary>
	///     Asynchronously gets the discover data for establishing a connection, using site-specific storage.
	/// </summary>
	/// <param name="hasRememberedDevices"> Whether the device has remembered devices from previous discovery operations. </param>
	/// <returns> A task that represents the asynchronous operation, containing the discover data. </returns>
	public async Task<DiscoverData> GetDiscoverDataAsync(bool hasRememberedDevices)
	{
		// Any missing, empty, unreadable or failing file is replaced by a freshly generated blank
		// file. The saved network is resolved by Id, then by name, then as the active network. A
		// start address outside that network switches to the network that contains it, or to an
		// external network built from the saved range.
		string currentMethod = nameof(GetDiscoverDataAsync);
		string content = string.Empty;
		try
		{
			string filename = GetSiteFilename(_baseDiscoverFilename);
			if (!File.Exists(FullPath(filename)))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find Discover file, generating new");
				return await GenerateBlankDiscoverFileAsync(hasRememberedDevices);
			}

			content = ReadLines(filename);
			if (string.IsNullOrEmpty(content))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discover file is empty, generating new");
				return await GenerateBlankDiscoverFileAsync(hasRememberedDevices);
			}

			DiscoverData fromDisk = DiscoverData.Deserialize(content);
			if (fromDisk.IsEmpty)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
					currentMethod, "Discover file cannot be deserialized, generating new", content);
				return await GenerateBlankDiscoverFileAsync(hasRememberedDevices);
			}

			fromDisk.HasRememberedDevices = hasRememberedDevices;

			// Saved VLANs are imported before the lookups, so a network saved as a VLAN can still
			// be found by Id or name.
			AvailableNetworks.ImportVlans(fromDisk.VLans);

			FoundNetwork discoverNet = new(true);
			if (!string.IsNullOrEmpty(fromDisk.NetworkId))
			{
				discoverNet = AvailableNetworks.GetById(fromDisk.NetworkId);
			}

			if (discoverNet.IsEmpty && !string.IsNullOrEmpty(fromDisk.SelectedNetwork))
			{
				discoverNet = AvailableNetworks.GetByName(fromDisk.SelectedNetwork);
			}

			if (discoverNet.IsEmpty)
			{
				discoverNet = AvailableNetworks.GetActive();
			}

			if (!string.IsNullOrEmpty(fromDisk.StartAddress))
			{
				if (!discoverNet.IsInRange(fromDisk.StartAddress))
				{
					discoverNet = AvailableNetworks.FindAssociatedNetwork(fromDisk.StartIPAddress);
				}

				if (discoverNet.IsEmpty)
				{
					discoverNet = AvailableNetworks.CreateExternalNetwork(fromDisk.StartIPAddress, fromDisk.EndIPAddress);
				}
			}

			AvailableNetworks.SelectedName = discoverNet.Name;
			fromDisk.SelectedNetwork = discoverNet.Name;
			fromDisk.NetworkId = discoverNet.Id;

			// The range is filled from the network only when both ends are blank. A single saved
			// end is kept as it is.
			if (string.IsNullOrEmpty(fromDisk.StartAddress) && string.IsNullOrEmpty(fromDisk.EndAddress))
			{
				fromDisk.StartAddress = discoverNet.StartAddress;
				fromDisk.EndAddress = discoverNet.EndAddress;
			}

			return fromDisk;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, content, ex);
			return await GenerateBlankDiscoverFileAsync(hasRememberedDevices);
		}
	}

	/// <summary>
	///     Asynchronously gets the simple discover data for establishing a connection, using site-specific storage.
	/// </summary>
	/// <remarks> This is used to fill in the log messages on start with the previous known networks.</remarks>
	/// <returns>A task that represents the asynchronous operation, containing the discover data.</returns>
	public async Task<DiscoverData> GetDiscoverDataSimpleAsync()
	{
		// This version never writes a file. Every failure returns new DiscoverData(true).
		string currentMethod = nameof(GetDiscoverDataSimpleAsync);
		string content = string.Empty;
		DiscoverData result = new(true);
		try
		{
			string filename = GetSiteFilename(_baseDiscoverFilename);
			if (!File.Exists(FullPath(filename)))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find Discover file");
				return result;
			}

			content = ReadLines(filename);
			if (string.IsNullOrEmpty(content))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discover file is empty");
				return result;
			}

			result = DiscoverData.Deserialize(content);
			if (result.IsEmpty)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Discover file cannot be deserialized", content);
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, content, ex);
		}
		return result;
	}
	/// <summary>
	///     Gets the number of remembered devices from the remembered device list file, using site-specific storage.
	/// </summary>
	/// <returns></returns>
	public int GetRememberedDeviceCount()
	{
		// Returns 0 when remembering is off, the file is missing or empty, or reading fails.
		if (!AppSettings.RememberDevices)
			return 0;

		string content = string.Empty;
		string currentMethod = nameof(GetRememberedDeviceCount);
		try
		{
			string filename = GetSiteFilename(_baseDevicesFilename);

			if (!File.Exists(FullPath(filename)))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find list of remembered devices");
				return 0;
			}

			content = ReadLines(filename);
			if (string.IsNullOrEmpty(content))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Remembered devices file is empty");
				return 0;
			}

			List<RememberedDevice> rememberedDevices = RememberedDeviceList.Deserialize(content);
			return rememberedDevices.Count;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, content, ex);
			return 0;
		}
	}

	/// <summary>
	///     Loads network node information from a persistent disk storage, using site-specific storage.
	/// </summary>
	/// <remarks>
	///     This method reads serialized network node data from site-specific storage and restores the network nodes.
	///     If the NetworkNodes file does not exist or is empty, the method logs the absence and skips loading the network
	///     nodes.
	/// </remarks>
	private void LoadNetworkNodesFromDisk()
	{
		string currentMethod = nameof(LoadNetworkNodesFromDisk);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		string content = string.Empty;
		try
		{
			string filename = GetSiteFilename(_baseNetworkNodesFilename);

			if (!File.Exists(FullPath(filename)))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find NetworkNodes file, skipping load");
				_networkNodes = [];
				return;
			}

			content = ReadLines(filename);
			if (string.IsNullOrEmpty(content))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "NetworkNodes file is empty, skipping load");
				_networkNodes = [];
				return;
			}

			_networkNodes = NetworkNodeDict.Deserialize(content);

			// Nodes whose network is still present have their saved state cleared. Nodes of
			// networks that are no longer available keep their saved values.
			foreach (NetworkNode node in _networkNodes.Values)
			{
				if (!AvailableNetworks.GetById(node.NetworkId).IsEmpty)
				{
					// The network is still available, so clear the ping status, because it may no longer be reachable.
					node.Clear();
				}
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
		finally
		{
			// Raised even on failure. If Deserialize threw, _networkNodes keeps its previous
			// contents.
			RaisePropertyChanged(nameof(NetworkNodes));
		}

	}

	/// <summary>
	///     Loads the remembered device file from site-specific storage and deserializes it.
	/// </summary>
	/// <remarks>
	///     This method attempts to read the remembered device file from the path determined by site routing.
	///     If the file does not exist or is empty, an empty list is returned.
	/// 	No new devices are loaded here, only the old ones.
	/// </remarks>
	/// <returns> A list of Device. </returns>
	public List<Device> LoadRememberedDeviceFile()
	{
		List<Device> devices = [];
		if (!AppSettings.RememberDevices)
			return devices;

		string content = string.Empty;
		string currentMethod = nameof(LoadRememberedDeviceFile);

		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			string filename = GetSiteFilename(_baseDevicesFilename);

			if (!File.Exists(FullPath(filename)))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find list of remembered devices");
				return devices;
			}

			content = ReadLines(filename);
			if (string.IsNullOrEmpty(content))
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Remembered devices file is empty");
				return devices;
			}

			List<RememberedDevice> rememberedDevices = RememberedDeviceList.Deserialize(content);

			foreach (RememberedDevice rd in rememberedDevices)
			{
				Device device = new(rd);
				devices.Add(device);
			}
			return devices;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, content, ex);
			return devices;
		}
	}

	/// <summary>
	///     Saves the discover data to a site-specific output file.
	/// </summary>
	/// <param name="data"> The discover data to save. </param>
	/// <returns> A boolean indicating whether the save was successful. </returns>
	public async Task<bool> SaveDiscoverDataAsync(DiscoverData data)
	{
		string currentMethod = nameof(SaveDiscoverDataAsync);
		try
		{
			// The current networks are written into the file, so GetDiscoverDataAsync can restore
			// them with ImportVlans.
			data.PopulateVlans(AvailableNetworks.Networks.ToList());
			string content = DiscoverData.Serialize(data);
			string filename = GetSiteFilename(_baseDiscoverFilename);

			await WriteLinesAsync(filename, content);

			// DiscoverAsync reads only this cached copy, so discovery uses whatever was last saved
			// here or generated by GenerateBlankDiscoverFileAsync.
			_discoverData = data;

			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	public async Task<bool> SaveHostedConfigAsync(HostedConfig config)
	{
		string currentMethod = nameof(SaveHostedConfigAsync);
		try
		{
			string content = HostedConfig.Serialize(config);
			string filename = GetSiteFilename(_baseHostedConfigFilename);

			await WriteLinesAsync(filename, content);

			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	/// <summary>
	///     Asynchronously saves the network node storage information to a serialized output file, using site-specific
	///     storage.
	/// </summary>
	/// <remarks>
	///     This method serializes the current instance of NetworkNodeDict and writes it to a site-specific NetworkNodes
	///     file.
	/// </remarks>
	/// <returns>
	///     A boolean indicating whether the save operation was successful. Returns true if the NetworkNodes
	///     file was successfully written; otherwise, returns false in case of an error.
	/// </returns>
	public async Task<bool> SaveNetworkNodesAsync()
	{
		string currentMethod = nameof(SaveNetworkNodesAsync);
		try
		{
			string content = NetworkNodeDict.Serialize(_networkNodes);
			string filename = GetSiteFilename(_baseNetworkNodesFilename);

			await WriteLinesAsync(filename, content);

			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	/// <summary>
	///     Saves the remembered device list to a serialized output file.
	/// </summary>
	/// <remarks>
	///     This method serializes the provided device list into a RememberedDeviceList and writes it to the remembered device
	///     file.
	///     The file is located based on site-specific storage.
	/// </remarks>
	/// <param name="deviceList"> The device list to save. </param>
	/// <returns> A boolean indicating whether the save operation was successful. </returns>
	public async Task<bool> SaveRememberedDeviceFileAsync(ObservableCollection<Device> deviceList)
	{
		// If the user has chosen to remember devices, save the current device list to a serialized file.
		// This list will be serialized and saved in a site-organized location.
		if (!AppSettings.RememberDevices)
			return true;

		const string currentMethod = nameof(SaveRememberedDeviceFileAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			// An empty list returns false before the clear below, so the existing file survives.
			if (deviceList.Count == 0)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No devices to save");
				return false;
			}

			// Blank out any remembered devices since this block of code will replace all of them.
			await ClearRememberedDeviceFileAsync();

			RememberedDeviceList remDevices = new();
			foreach (Device device in deviceList)
			{
				RememberedDevice rd = new(device);
				remDevices.Add(rd);
			}

			string content = RememberedDeviceList.Serialize(remDevices);
			string filename = GetSiteFilename(_baseDevicesFilename);

			await WriteLinesAsync(filename, content);

			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	/// <summary>
	///     Clears the device list and selected device displayed in the left side of the UI.
	/// </summary>
	public async Task ClearListAsync()
	{
		await OnClearDeviceListAsync();
		// Reset after the clear event, so handlers of that event still see the previous selection.
		_selectedDevice = new Device(true);
	}

	/// <summary>
	///     Clears the selected device's status text.
	/// </summary>
	public void ClearStatus()
	{
		if (HasDevice)
		{
			_selectedDevice.StatusText = string.Empty;
		}
	}

	/// <summary>
	///     Fills the list of available networks from the active, non-loopback network interfaces.
	/// </summary>
	private void FetchAvailableNetworks()
	{
		string currentMethod = nameof(FetchAvailableNetworks);
		try
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
			// Fetched only once. Init(false) clears the list, so a later Init(true) fetches again.
			if (_availableNetworks.Count > 0)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "AvailableNetworks already populated, skipping fetch");
				return;
			}

			string networkName = string.Empty;
			string networkId = string.Empty;
			// Marked not empty before any network is added, so the flag stays false even if no
			// interface qualifies.
			_availableNetworks.IsEmpty = false;

			List<NetworkInterface> interfaces = NetworkInterface.GetAllNetworkInterfaces()
				.Where(i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				.ToList();

			foreach (NetworkInterface networkInterface in interfaces)
			{
				if (networkInterface.OperationalStatus != OperationalStatus.Up || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{
					continue;
				}

				IPInterfaceProperties ipProperties = networkInterface.GetIPProperties();
				networkName = networkInterface.Name;
				networkId = networkInterface.Id;

				networkInterface.GetIPProperties().UnicastAddresses.ToList().ForEach(ip =>
				{
					// Only IPv4 addresses that pass ValidateIPAddress are used. An interface with
					// several IPv4 addresses adds one FoundNetwork for each, all sharing the
					// interface Id and name.
					if (ip.Address.AddressFamily == AddressFamily.InterNetwork && Global.ValidateIPAddress(ip.Address.ToString()))
					{
						FoundNetwork net = new(networkId, networkName, ip.Address, ip.IPv4Mask, ipProperties);
						LogDebug("Adding Network: {net}", net);
						_availableNetworks.Add(net);
					}
				});
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
	}

	/// <summary>
	///     Finds the MAC Address for a device.
	/// </summary>
	/// <returns></returns>
	public async Task<string> FindMACAddressAsync()
	{
		return HasDevice ? await GetTheMACAddressAsync(_selectedDevice) : "UNKNOWN";
	}

	/// <summary>
	///     Sends a generic REST call to retrieve the device's status.
	/// </summary>
	/// <returns></returns>
	public async Task<RESTResponse> GenericRESTCallAsync(RESTCall call)
	{
		if (call.SelectedCommand.IsEmpty)
		{
			// Status 404 with a display message stands for "no command selected".
			return new RESTResponse(404, DisplayStrings.NoCommandSelected);
		}

		return await ConnectionManager.GenericRESTCallAsync(call.SelectedCommand, call.Body, SelectedGizmo);
	}

	/// <summary>
	///     Sends a generic TCP call to retrieve the device's status.
	/// </summary>
	/// <returns></returns>
	public async Task<string> GenericTCPCallAsync(TCPCall call)
	{
		if (call.SelectedCommand.IsEmpty)
		{
			return DisplayStrings.NoCommandSelected;
		}

		CommandResponse response = await ConnectionManager.GenericTCPCallAsync(call.SelectedCommand, call.Body, SelectedGizmo);
		return response.RawResponse;
	}

	/// <summary>
	///     Gets the event list.
	/// </summary>
	/// <param name="eventIds"> The event IDs to retrieve. </param>
	/// <param name="useRestEndpoint"> Whether to use the REST or TCP interface. </param>
	/// <returns></returns>
	public async Task<List<DeviceEvent>> GetEventListAsync(List<int> eventIds, bool useRestEndpoint)
	{
		string currentMethod = nameof(GetEventListAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, "[" + string.Join(", ", eventIds) + "]", useRestEndpoint);
		try
		{
			List<DeviceEvent> events = await ConnectionManager.GetEventsAsync(eventIds, useRestEndpoint, SelectedGizmo);
			if (events.Count == 0)
			{
				LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, "No events found for the provided IDs", _selectedDevice);
			}

			return events;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return [];
		}
	}

	/// <summary>
	///     Gets the event queue information for the SelectedDevice.
	/// </summary>
	/// <param name="useRestEndpoint"> Whether to use the REST or TCP interface. </param>
	/// <returns></returns>
	public async Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint)
	{
		return await ConnectionManager.GetEventQueueInfoAsync(useRestEndpoint, SelectedGizmo);
	}

	/// <summary>
	///     Gets the observable collection of Device objects.
	/// </summary>
	/// <returns> An ObservableCollection of Device devices. </returns>
	public ObservableCollection<Device> GetDeviceList()
	{
		return _devices;
	}

	/// <summary>
	///     Gets a Device object by its identifier. which is its hostname or serial number.
	/// </summary>
	/// <param name="deviceIdentifier"> The identifier of the device to retrieve. </param>
	/// <returns> The Device object matching the identifier, or an empty device if no match is found. </returns>
	public Device GetDevice(string deviceIdentifier)
	{
		// If the selected device is the same as the requested device, return it immediately.
		if (_selectedDevice.Id == deviceIdentifier)
		{
			return _selectedDevice;
		}

		// Search for the device in the list of devices and set it as the selected device.
		Device device = _devices.FirstOrDefault(row => row.Id == deviceIdentifier);
		if (device != null)
		{
			_selectedDevice = device;
		}
		else
		{
			// If no device is found, reset the selected device to a new empty instance.
			_selectedDevice = new Device(true);
		}

		// Return the selected device, whether populated or empty
		return _selectedDevice;
	}

	/// <summary>
	///     Gets the device status.
	/// </summary>
	/// <returns></returns>
	public async Task<DeviceStatus> GetDeviceStatusAsync()
	{
		const string currentMethod = nameof(GetDeviceStatusAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			IDeviceStatus deviceStatus = await ConnectionManager.GetDeviceStatusAsync(SelectedGizmo);
			if (deviceStatus.IsEmpty)
			{
				LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", currentMethod, "OutboundStatus is empty", SelectedGizmo);
				return new DeviceStatus(false);
			}

			return new DeviceStatus(deviceStatus, SelectedDevice.FirmwareVersion);
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return new DeviceStatus(false);
		}
	}

	/// <summary>
	///     Gets the firmware version of the device.
	/// </summary>
	/// <returns> A string representing the firmware version of the device. </returns>
	private async Task<string> GetFirmwareVersionAsync()
	{
		const string currentMethod = nameof(GetFirmwareVersionAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			string version = await ConnectionManager.GetFirmwareVersionAsync(SelectedGizmo);
			if (!string.IsNullOrEmpty(version) && version.Contains('|'))
			{
				// The expected form is "version|build". Example: "5.1|b7" sets FirmwareVersion
				// "5.1" and BuildTime "b7". A value without '|' is returned unchanged and sets
				// neither field.
				string[] versions = version.Split('|', StringSplitOptions.RemoveEmptyEntries);
				_selectedDevice.FirmwareVersion = versions[0];
				_selectedDevice.BuildTime = versions[1];
			}
			// Returns the raw string. WaitForRebootAsync only checks that it is not empty.
			return version;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return string.Empty;
		}
	}

	/// <summary>
	///     Retrieves the HostedConfig from the device or site-specific storage.
	/// </summary>
	/// <param name="fromDisk"> A boolean indicating whether to load the data from disk. </param>
	/// <returns>
	///     A HostedConfig containing the outbound data read from the device or site-specific storage. An Empty
	///     HostedConfig if there is an error.
	/// </returns>
	public async Task<HostedConfig> GetHostedConfigAsync(bool fromDisk, Gizmo gizmo)
	{
		string currentMethod = nameof(GetHostedConfigAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, fromDisk, gizmo);

		string content = string.Empty;
		const string errorFileIsEmpty = "OutboundConfig file is empty, generating new";
		try
		{
			if (!fromDisk)
			{
				// Reading from the device never touches the disk. Only the disk path writes a
				// blank file in place of a missing, empty or unreadable one.
				IHostedConfigParameters parms = await ConnectionManager.GetHostedConfigAsync(gizmo);
				if (parms.IsEmpty)
				{
					LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, errorFileIsEmpty);
					HostedConfig result = new(true);
					return result;
				}
				else
				{
					HostedConfig result = new(parms);
					return result;
				}
			}
			else
			{
				string filename = GetSiteFilename(_baseHostedConfigFilename);
				if (!File.Exists(FullPath(filename)))
				{
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
						currentMethod, "Unable to find HostedConfig file, generating new");
					return await GenerateBlankHostedConfigFileAsync();
				}

				content = ReadLines(filename);
				if (string.IsNullOrEmpty(content))
				{
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, errorFileIsEmpty);
					return await GenerateBlankHostedConfigFileAsync();
				}

				HostedConfig hostedConfig = HostedConfig.Deserialize(content);
				if (hostedConfig.IsEmpty)
				{
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, errorFileIsEmpty);
					return await GenerateBlankHostedConfigFileAsync();
				}

				return hostedConfig;
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return await GenerateBlankHostedConfigFileAsync();
		}
	}

	/// <summary>
	///     Gets the inputs and outputs from the device.
	/// </summary>
	/// <param name="ioPoints"> IO Points dictionary to retrieve (the key is the InputType, value is the input id to check). </param>
	/// <returns></returns>
	public async Task<InputOutputList> GetInputsOutputsAsync(Dictionary<InputType, int> ioPoints)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(GetInputsOutputsAsync));

		await OnStatusUpdateAsync(string.Format(DisplayStrings.FetchingInputStatuses));
		return await ConnectionManager.GetInputOutputListAsync(ioPoints, SelectedGizmo);
	}

	/// <summary>
	///     Gets the MAC address of a device, from the ARP table or from the device itself.
	/// </summary>
	/// <param name="device"> The Device to check. </param>
	/// <returns></returns>
	public async Task<string> GetTheMACAddressAsync(Device device)
	{
		string currentMethod = nameof(GetTheMACAddressAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, device);

		string mac = string.Empty;

		// A failing reverse lookup is normal here, so it is ignored.
		try
		{
			// The reverse lookup gives up only when it returns an empty host name. A thrown lookup
			// error is ignored and the ARP and device checks still run.
			IPHostEntry hostEntry = await Dns.GetHostEntryAsync(device.IPAddress);
			if (string.IsNullOrEmpty(hostEntry.HostName))
			{
				LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
					currentMethod, "Respondant has a hostname and is not a device", hostEntry.HostName);
				return "UNKNOWN";
			}
		}
		catch
		{
		}

		try
		{
			// The ARP cache is tried first unless bypassed. The device is queried only when
			// IsUnknown rejects what ARP returned.
			if (!AppSettings.BypassARPTable)
			{
				// Check cached list to Find the MAC Address.
				string arpError = _arp.SendARPRequest(device.IPAddress, ref mac);
				if (!string.IsNullOrEmpty(arpError))
				{
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "ARP error message:", arpError);
				}
			}

			// Otherwise actually ask the device via TCP or REST interface.
			if (Global.IsUnknown(mac))
			{
				CommandResponse response = await ConnectionManager.GetMACAddressAsync(device.Gizmo);
				// A failed query leaves mac as it was, so the caller may get an empty string or
				// the ARP result.
				if (response.Success && response.Data.Length > 0)
				{
					mac = response.Data;
				}
			}

			return mac;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return mac;
		}
	}

	/// <summary>
	///     Gets a NetworkInformation object containing network information of the selected device.
	/// </summary>
	/// <returns></returns>
	public async Task<NetworkInformation> GetNetworkInfoAsync()
	{
		return await ConnectionManager.GetNetworkInfoAsync(SelectedGizmo);
	}

	/// <summary>
	///     Gets a point object with a value by its index and type.
	/// </summary>
	/// <param name="pointId"> The index of the point to retrieve. </param>
	/// <returns></returns>
	public async Task<IBasePoint> GetPointAsync(int pointId)
	{
		return HasDevice
			? await ConnectionManager.GetPointAsync(pointId, SelectedGizmo)
			: new BasePoint(true);
	}

	/// <summary>
	///     Gets a collection of supported rest commands for the device.
	/// </summary>
	/// <returns></returns>
	public ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus)
	{
		return ConnectionManager.GetRESTCommands(isPlus);
	}

	/// <summary>
	///     Gets a collection of supported TCP commands for the device.
	/// </summary>
	/// <returns></returns>
	public ICollection<EndpointDescriptor> GetTCPCommands()
	{
		return ConnectionManager.GetTCPCommands();
	}

	/// <summary>
	///     Pings a device by a its IP address or hostname.
	/// </summary>
	/// <param name="device"> The Device to check. </param>
	/// <returns></returns>
	public async Task<bool> PingAsync(Device device)
	{
		if (device.IsEmpty)
		{
			return false;
		}

		string currentMethod = nameof(PingAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀🅳{Device}🅳", currentMethod, device);

		string ipAddress = device.IPAddress;
		bool ping = await ConnectionManager.PingDeviceAsync(ipAddress);

		// The ping result is stored in the per-IP cache together with the device's network Id and
		// name.
		GetNetworkNode(ipAddress).SetPing(ping, device.NetworkId, GetNetworkName(device.NetworkId));

		device.PingResult = ping;
		// Clears InProgress on the selected device, which may differ from the device passed in.
		_selectedDevice.InProgress = false;

		return ping;
	}

	/// <summary>
	///     Sends a certificate to the device.
	/// </summary>
	/// <param name="certificate"> A CertificateFile representing the certificate .pem file to send. </param>
	/// <returns></returns>
	public async Task<bool> SendCertificateToDeviceAsync(CertificateFile certificate)
	{
		return await ConnectionManager.SendCertificateAsync(certificate, SelectedGizmo);
	}

	/// <summary>
	///     Sends firmware to the device.
	/// </summary>
	/// <param name="firmware"> Firmware file info to send. </param>
	/// <returns></returns>
	public async Task<SendFileResults> SendFirmwareToDeviceAsync(FirmwareFile firmware)
	{
		return await ConnectionManager.SendFirmwareAsync(firmware, SelectedGizmo);
	}

	/// <summary>
	///     Send a HostedConfig to the device.
	/// </summary>
	/// <param name="config"> The HostedConfig to write. </param>
	/// <returns></returns>
	/// <exception cref="ArgumentNullException"></exception>
	public async Task<bool> SendHostedConfigAsync(HostedConfig config, Gizmo gizmo)
	{
		ArgumentNullException.ThrowIfNull(config);

		return await ConnectionManager.SetHostedConfigAsync(config, gizmo);
	}

	public async Task<bool> SendHostedConfigAsync(HostedConfig config)
	{
		return await SendHostedConfigAsync(config, SelectedGizmo);
	}

	/// <summary>
	///     Sends the network information to the device.
	/// </summary>
	/// <param name="networkInfo"> The NetworkInformation object containing the network settings. </param>
	/// <param name="cancellationToken"></param>
	/// <returns></returns>
	public async Task<bool> SendNetworkInfoAsync(NetworkInformation networkInfo, CancellationToken cancellationToken)
	{
		if (!HasDevice)
		{
			return false;
		}

		// Read before sending, so the reboot decision uses the value as it was when sent.
		bool willReboot = networkInfo.WillReboot;
		bool result = await ConnectionManager.SetNetworkInformation(networkInfo, SelectedGizmo);
		if (!result)
			return false;

		// The Network Information is sent, but the device might be about to reset its info and reboot.
		return !willReboot || (await WaitForRebootAsync(true, false, cancellationToken));
	}

	/// <summary>
	///     Sends a command to start/stop debugging of the device.
	/// </summary>
	/// <param name="contract"> The SetControllerDebugContract containing the debugging settings. </param>
	/// <returns></returns>
	public async Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract)
	{
		if (!HasDevice)
		{
			return false;
		}

		return await ConnectionManager.SendStartDebuggingCommandAsync(contract, SelectedGizmo);
	}

	/// <summary>
	///     Asynchronously waits for the device to reboot and then attempts to establish a connection.
	/// </summary>
	/// <param name="processDelay"> Whether to apply a delay before checking the device status. </param>
	/// <param name="reflash">
	///     If true, indicates that the operation is part of a firmware initialization or re-flash
	///     process.
	/// </param>
	/// <param name="cancellationToken"> A CancellationToken to cancel the operation. </param>
	/// <returns>
	///     A task that represents the asynchronous operation. The task result indicates whether the device was successfully located
	///     and reconnected.
	/// </returns>
	public async Task<bool> WaitForRebootAsync(bool processDelay, bool reflash, CancellationToken cancellationToken)
	{
		// If processDelay is set, it first waits 30 one-second steps. Then it polls the firmware
		// version up to 20 times, waiting about a second after each failed attempt. If that fails
		// too, it relocates the device and polls once more without the delay, so the recursion
		// goes at most one level deep.
		string currentMethod = nameof(WaitForRebootAsync);
		int maxTryCount = 20;

		if (processDelay)
		{
			// Wait for the device to reboot
			for (int i = 0; i < 30; i++)
			{
				// Short delays mean a cancellation ends the wait within about a second.
				await Task.Delay(1000, cancellationToken);
				cancellationToken.ThrowIfCancellationRequested();
			}
			await OnStatusUpdateAsync(DisplayStrings.VigilStarted);
		}

		// Wait for the device to come back online
		bool connected = false;
		// Attempts stop when tryCount passes maxTryCount, which gives 20 attempts.
		int tryCount = 1;
		string message = string.Empty;
		while (!connected)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (tryCount > maxTryCount)
			{
				LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to establish a connection");
				break;
			}
			tryCount++;

			try
			{
				message = string.Format(DisplayStrings.AttemptingConnection, tryCount, maxTryCount);
				await OnStatusUpdateAsync(message);
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);

				if (!string.IsNullOrEmpty(await GetFirmwareVersionAsync()))
				{
					if (reflash)
					{
						message = string.Format(DisplayStrings.DeviceAlertAndRespondingReflash, _selectedDevice.FirmwareVersion);
					}
					else
					{
						message = string.Format(DisplayStrings.DeviceAlertAndResponding, _selectedDevice.FirmwareVersion);
					}

					await OnStatusUpdateAsync(message);
					connected = true;
				}
				else
				{
					// Not answering yet, wait before trying again
					await Task.Delay(1000, cancellationToken);
				}
			}
			catch (OperationCanceledException)
			{
				// Cancellation is rethrown. Any other exception below ends the wait with false and
				// skips relocation.
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Waiting for Reboot operation canceled.");
				throw;
			}
			catch (TimeoutException ex) // timeout while loop
			{
				LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
					$"TimeoutException {tryCount} during polling",
					ex.Message);

				// Wait before trying again to avoid tight loop
				await Task.Delay(1000, cancellationToken);
				// A timeout counts as one failed attempt and polling goes on.
				await Task.Yield();
			}
			catch (Exception ex)
			{
				LogException(_logger, currentMethod, _selectedDevice, ex);
				return false;
			}
		}

		// Relocation is tried only on the first, delayed call. The inner call passes false, so it
		// cannot recurse again.
		if (connected)
		{
			return true;
		}

		// That was the inbuilt poll, above, but it did not reconnect, so dig deeper
		return processDelay && await RelocateAsync(_selectedDevice, cancellationToken) && await WaitForRebootAsync(false, reflash, cancellationToken);
	}

	/// <summary>
	///     Performs a discovery operation, populating the list of available devices.
	/// </summary>
	/// <param name="cancellationToken">
	///     A CancellationToken that can be used to cancel the discovery operation. This token is
	///     used to gracefully stop the discovery process if needed.
	/// </param>
	/// <returns> A task that represents the asynchronous discovery operation. </returns>
	public async Task DiscoverAsync(CancellationToken cancellationToken)
	{
		// The order is: clear the list, check settings, count targets, check remembered devices,
		// scan new addresses, save the list, report. The finally block always raises the completed
		// event, even on early return or cancellation.
		string currentMethod = nameof(DiscoverAsync);

		string message = string.Empty;
		LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod);
		try
		{
			cancellationToken.ThrowIfCancellationRequested();
			await OnStatusUpdateAsync(DisplayStrings.BeginDiscovery);
			await OnDiscoveryStartedAsync();

			_selectedDevice = new Device(true);
			await OnClearDeviceListAsync();
			// _discoverData is set only by SaveDiscoverDataAsync, so an empty value means no
			// settings were saved or generated in this session.
			if (_discoverData.IsEmpty) // Bad discover file, show a message and bail out as there is nothing to do here.
			{
				message = DisplayStrings.BadDiscoveryData;
				await OnStatusUpdateAsync(message);
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
				return;
			}

			string networkId = _discoverData.NetworkId;

			List<string> ipAddresses = [];

			// This list is blank, unless we choose to only discover remembered devices, or we choose to include them.
			List<Device> rememberedDevices = [];

			// The total is the remembered count when only remembered devices are checked.
			// Otherwise it is the size of the address range, even if remembered devices are also
			// included.
			int totalDevices = 0;
			if (_discoverData.IncludeRememberedDevices || _discoverData.OnlyRememberedDevices)
			{
				rememberedDevices = LoadRememberedDeviceFile();
			}

			if (_discoverData.OnlyRememberedDevices)
			{
				totalDevices = rememberedDevices.Count;
			}
			else
			{
				ipAddresses = new FoundNetwork(_discoverData.StartAddress, _discoverData.EndAddress).GetIPAddresses();
				totalDevices = ipAddresses.Count;
			}

			if (totalDevices == 0)
			{
				message = DisplayStrings.NoDevicesToFind;
				await OnStatusUpdateAsync(message);
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
				return;
			}

			DiscoverProgress = 0;

			if (totalDevices == 1)
			{
				message = DisplayStrings.NumDeviceToFind;
				// For one target 1.0 / totalDevices would also be 1. This branch differs only in
				// the singular message. Example: a 254-address range gives steps of about 0.0039.
				_progressAmountPerDevice = 1;
			}
			else
			{
				message = string.Format(DisplayStrings.NumDevicesToFind, totalDevices);
				_progressAmountPerDevice = 1.0 / totalDevices;
			}

			await OnStatusUpdateAsync(message);
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);

			if (_discoverData.IncludeRememberedDevices || _discoverData.OnlyRememberedDevices)
			{
				// Remembered devices are checked first. Their addresses are removed from
				// ipAddresses, so the scan below does not probe them again.
				ipAddresses = await DiscoverRememberedDevices(rememberedDevices, ipAddresses, cancellationToken);
			}

			if (!_discoverData.OnlyRememberedDevices)
			{
				await DiscoverNewDevices(ipAddresses, networkId, cancellationToken);
			}

			if (AppSettings.RememberDevices)
			{
				// Overwrites the remembered file with the whole current list. An empty list leaves
				// the old file, because the save refuses it.
				await SaveRememberedDeviceFileAsync(_devices);
			}

			string caption = (_devices.Count == 1 ? DisplayStrings.Device : DisplayStrings.Devices).ToLower();
			message = string.Format(DisplayStrings.SearchCompleteWithCount, _devices.Count, caption);
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
			await OnStatusUpdateAsync(message);
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discover operation canceled.");
			throw;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
		finally
		{
			await OnDiscoverCompletedAsync();
		}
	}

	/// <summary>
	///     This method checks if the remembered devices are still present, and updates their status accordingly.
	/// </summary>
	private async Task<List<string>> DiscoverRememberedDevices(
		List<Device> rememberedDevices,
		List<string> ipAddresses,
		CancellationToken cancellationToken)
	{
		string currentMethod = nameof(DiscoverRememberedDevices);
		string message = string.Empty;
		// Progress moves one step per remembered device, whether it is checked or skipped.
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, rememberedDevices.Count + "device(s)");
		try
		{
			foreach (Device device in rememberedDevices)
			{
				cancellationToken.ThrowIfCancellationRequested();
				await OnProgressUpdateAsync(DiscoverProgress + _progressAmountPerDevice);

				// Devices already in the list of discovered devices are skipped.
				if (_devices.Select(d => d.IPAddress).Contains(device.IPAddress))
				{
					// A device already in the list is skipped, so each address is checked only
					// once.
					continue;
				}

				ipAddresses.Remove(device.IPAddress);

				device.InProgress = true;
				await OnAddDeviceAsync(device);
				await Task.Yield();

				await UpdateDeviceProgressBarAsync(device, DiscoveryProgress.PingStart);

				if (await ConnectionManager.PingDeviceAsync(device.IPAddress))
				{
					// An address that does not answer is searched for nearby by MAC address.
					// RelocateAsync may change device.IPAddress.
					device.PingResult = true;
				}
				else if (!await RelocateAsync(device, cancellationToken))
				{
					// The IP address is not reachable, and after looking around for a relocated device, it still wasn't found, so we bail out
					message = string.Format(DisplayStrings.PingUnreachable, device);
					// The device stays in the list in an error state and is not saved as missing.
					await OnStatusUpdateAsync(message);
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);

					device.SetErrorState(DisplayStrings.PingFailed);
					device.InProgress = false;
					await OnUpdateDeviceAsync(device);
					continue;
				}

				await UpdateDeviceProgressBarAsync(device, DiscoveryProgress.PingEnd);
				await UpdateDeviceProgressBarAsync(device, DiscoveryProgress.MacAddressStart);

				// Already checked in the above code if this device is in it's place, so now we need
				// a MAC Address to ensure it is an EIDC device at all.
				string mac = await GetTheMACAddressAsync(device);
				// The MAC result, including "UNKNOWN", is cached for this IP address.
				GetNetworkNode(device.IPAddress).SetMAC(mac);
				if (Global.IsUnknown(mac))
				{
					message = string.Format(DisplayStrings.MACUnknownFlagged, device);
					LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);

					device.InProgress = false;
					await OnUpdateDeviceAsync(device);
					continue;
				}

				await UpdateDeviceProgressBarAsync(device, DiscoveryProgress.MacAddressEnd);

				// Already verified the ip address is reachable and the mac address is good,
				// so now we need to get details about the device itself.
				await ConnectionManager.DiscoverDeviceAsync(device);
				// Cleared whether or not DiscoverDeviceAsync succeeded.
				device.InProgress = false;
				device.LastDiscoveredDate = DateTime.Now;
				await OnUpdateDeviceAsync(device);
			}
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discover operation canceled.");
			await OnProgressUpdateAsync(0);
			throw;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
		// Returns the same list instance it was given, minus the remembered addresses. On a
		// non-cancel error, the remaining remembered devices are skipped and discovery continues.
		return ipAddresses;
	}

	/// <summary>
	///     Discover all new potentially EIDC devices on the network. This excludes remembered devices.
	/// </summary>
	/// <param name="ipAddresses"></param>
	/// <param name="networkId"></param>
	/// <param name="cancellationToken"></param>
	/// <returns></returns>
	private async Task DiscoverNewDevices(List<string> ipAddresses, string networkId, CancellationToken cancellationToken)
	{
		string currentMethod = nameof(DiscoverNewDevices);
		try
		{
			List<string> currentBlock;
			// Addresses are pinged in blocks of 16. A 254-address range gives 15 full blocks and
			// one block of 14.
			int blockSize = 16;
			int ixNextBlockstart = 0;
			while (ixNextBlockstart < ipAddresses.Count)
			{
				cancellationToken.ThrowIfCancellationRequested();
				List<Device> devices = [];
				currentBlock = ipAddresses.Skip(ixNextBlockstart).Take(blockSize).ToList();
				ICollection<string> validAddresses = await PingAddresses(currentBlock, networkId, cancellationToken);
				await Task.Yield();
				if (validAddresses.Count == 0)
				{
					// Progress moves one step per address. Example: 16 addresses, 3 answer, 2 with
					// a matching MAC prefix: 13 steps here, 1 in the MAC lookup for the rejected
					// one, and 2 in the discovery tasks below.
					await OnProgressUpdateAsync(DiscoverProgress + _progressAmountPerDevice * currentBlock.Count);
				}
				else
				{
					// Account for the unreachable addresses of this block in the display
					await OnProgressUpdateAsync(DiscoverProgress + _progressAmountPerDevice * (currentBlock.Count - validAddresses.Count));
					// Only reachable addresses become placeholder devices. Their serial, MAC and
					// firmware stay "UNKNOWN" until the lookups fill them in.
					foreach (string address in validAddresses)
					{
						Device device = new()
						{
							IPAddress = address,
							SerialNumber = "UNKNOWN",
							MACAddress = "UNKNOWN",
							FirmwareVersion = "UNKNOWN",
							PingResult = true,
							InProgress = true,
							DeviceImage = "unknown_device_icon.png"
						};
						devices.Add(device);
					}

					ICollection<Device> goodDevices = await GetMACAddressForDevicesAsync(devices, cancellationToken);

					// Queue logs from tasks; emit them on this (serialized) thread after the asyncs complete.
					ConcurrentQueue<CachedLogEntry> logCache = [];

					// Accepted devices are discovered concurrently. Each task adds its device to
					// the list and raises events from its own continuation.
					await Task.WhenAll(goodDevices.Select(async device =>
					{
						cancellationToken.ThrowIfCancellationRequested();

						string message = $"Discovering {device.SerialNumber} {device.MACAddress}, IsPlus? {device.IsPlus}";
						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Information,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳",
							[currentMethod, message, device]));

						await OnStatusUpdateAsync(string.Format(DisplayStrings.QueryingIP, device.IPAddress));
						device.FirmwareVersion = DisplayStrings.Checking;
						await OnAddDeviceAsync(device);

						// This is the important part, where we actually get the device details, after having generated a device, because one doesn't exist yet
						if (await ConnectionManager.DiscoverDeviceAsync(device))
						{
							// After a failed discovery the device stays InProgress and keeps the
							// values it had.
							device.InProgress = false;
							device.LastDiscoveredDate = DateTime.Now;
						}
						else
						{
							message = $"Discovery task for device {device.IPAddress} did not return a valid task";
							logCache.Enqueue(new CachedLogEntry(
								LogLevel.Information,
								"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅳{Device}🅳", [currentMethod, message, device]));
						}

						// Only a real serial is cached for the address, never "UNKNOWN".
						if (!string.IsNullOrEmpty(device.SerialNumber) && device.SerialNumber != "UNKNOWN")
						{
							GetNetworkNode(device.IPAddress).SerialNumber = device.SerialNumber;
						}

						await OnProgressUpdateAsync(DiscoverProgress + _progressAmountPerDevice);
					}));

					// Now write all logs on this single thread
					foreach (CachedLogEntry entry in logCache)
					{
						// Logs come out in enqueue order, and only after every task in the block
						// has finished.
						switch (entry.Level)
						{
							case LogLevel.Information:
								LogInformation(entry.Message, entry.Args ?? []);
								break;
							case LogLevel.Debug:
								LogDebug(entry.Message, entry.Args ?? []);
								break;
							case LogLevel.Warning:
								LogWarning(entry.Message, entry.Args ?? []);
								break;
						}
					}

					await Task.Yield();
				}

				ixNextBlockstart += blockSize;
			}
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discover operation canceled.");
			await OnProgressUpdateAsync(0);
			throw;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
	}

	/// <summary>
	///     Updates the progress bar of the device according to the specified discovery progress.
	/// </summary>
	/// <param name="device"> The device to update. </param>
	/// <param name="percentComplete"> The discovery progress indicating the percentage to set. </param>
	private async Task UpdateDeviceProgressBarAsync(Device device, DiscoveryProgress percentComplete)
	{
		const string currentMethod = nameof(UpdateDeviceProgressBarAsync);
		LogDebug("ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹", currentMethod, device, percentComplete);

		// The enum value is a percentage and is stored as a fraction. A value of 50 gives 0.5.
		device.ProgressPercent = ((int)percentComplete) / 100.0;

		await OnUpdateDeviceAsync(device);
	}

	/// <summary>
	///     Pings a range of IP addresses to determine which one(s) are reachable
	/// </summary>
	/// <param name="ipAddresses"></param>
	/// <returns></returns>
	private async Task<ICollection<string>> PingAddresses(List<string> ipAddresses, string networkId, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		string currentMethod = nameof(PingAddresses);
		if (ipAddresses.Count == 0)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "No IP Addresses provided to ping");
			return [];
		}

		string lowIp = ipAddresses[0];
		string highIp = ipAddresses[^1];

		// The label uses only the first and last entries, so it shows the span, not any gaps
		// between them.
		string addressRange = FoundNetwork.GetRange(lowIp, highIp);
		string networkName = GetNetworkName(networkId);

		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, addressRange);

		ICollection<string> activeIPs = [];

		string message = string.Format(DisplayStrings.CheckingIPAddress,
			ipAddresses.Count,
			ipAddresses.Count == 1 ? DisplayStrings.IPAddress : DisplayStrings.IPAddresses,
			addressRange);
		LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
		await OnStatusUpdateAsync(message);
		try
		{
			// All addresses in the list are pinged at once. The result does not keep the input
			// order.
			await Task.WhenAll(ipAddresses.Select(async ipAddress =>
			{
				cancellationToken.ThrowIfCancellationRequested();
				if (await ConnectionManager.PingDeviceAsync(ipAddress))
				{
					activeIPs.Add(ipAddress);
				}
			}));

			foreach (string ipAddress in ipAddresses)
			{
				// Every address gets a cache entry, including addresses that did not answer, which
				// are stored as not pinging.
				GetNetworkNode(ipAddress).SetPing(activeIPs.Contains(ipAddress), 
								networkId, networkName);
			}

			if (activeIPs.Count == 1)
			{
				message = string.Format(DisplayStrings.AddressBlockSingle);
			}
			else
			{
				message = string.Format(DisplayStrings.AddressBlockPlural, activeIPs.Count);
			}

			message = message + " (" + addressRange + ")";

			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
			await OnStatusUpdateAsync(message);
			return activeIPs;
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Ping operation canceled.");
			throw;
		}
		catch (Exception ex)
		{
			string message2 = $"Error pinging IP Addresses: {string.Join(", ", addressRange)}";
			LogException(_logger, currentMethod, message2, true, ex);
			// On failure none of the cache entries is updated and an empty collection is returned.
			return [];
		}
	}

	/// <summary>
	///     Performs a rediscovery operation for a specific device, updating its information and status.
	/// </summary>
	/// <param name="id"> The ID of the device to rediscover. </param>
	/// <returns> True if the rediscovery operation was successful, false otherwise. </returns>
	public async Task<bool> RediscoverAsync(string id)
	{
		string currentMethod = nameof(RediscoverAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, id);
		await OnStatusUpdateAsync(DisplayStrings.BeginRediscovery);
		try
		{
			// An unknown id returns false without changing anything.
			if (!_devices.Any(d => d.Id == id))
			{
				return false;
			}
			Device localDevice = _devices.First(d => d.Id == id);
			localDevice.InProgress = true;
			localDevice.ClearErrorState();

			bool result = await ConnectionManager.DiscoverDeviceAsync(localDevice);
			if (result)
			{
				localDevice.LastDiscoveredDate = DateTime.Now;
				localDevice.InProgress = false;
				await OnUpdateDeviceAsync(localDevice);
			}

			// Success also requires that discovery left the device out of the error state.
			return result && !localDevice.InErrorState;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	/// <summary>
	///     Relocates a device within the network by checking the surrounding IP addresses for a matching MAC address.
	/// </summary>
	/// <param name="device"> The device to relocate. </param>
	/// <returns> True if the device is successfully relocated, false otherwise. </returns>
	private async Task<bool> RelocateAsync(Device device, CancellationToken cancellationToken)
	{
		if (device.IsEmpty)
		{
			return false;
		}

		uint GetAddressAsInt(System.Net.IPAddress address)  // Converts an IP address to an integer
		{
			byte[] bytes = address.GetAddressBytes();
			Array.Reverse(bytes);
			return BitConverter.ToUInt32(bytes, 0);
		}

		string currentMethod = nameof(RelocateAsync);
		try
		{
			// If the current address still answers, nothing is moved.
			if (await PingAsync(device))
			{
				return true;
			}

			// Clear the Network item for the old IP, as it's no longer going to be pinging there
			GetNetworkNode(device.IPAddress.ToString()).Clear();

			// The old address's cache entry has just been cleared, so the search below can include
			// that address again.
			System.Net.IPAddress oldIPAddress = System.Net.IPAddress.Parse(device.IPAddress);
			FoundNetwork net = AvailableNetworks.GetById(device.NetworkId);
			if (net.IsEmpty)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Could not find the network for the device");
				net = AvailableNetworks.FindAssociatedNetwork(device.IPAddress);
			}

			if (net.IsEmpty)
			{
				LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod,
					"Could not find the network for the device based on its IP Address",
					device.IPAddress);
				return false;
			}

			int blockSize = 8;

			// Convert IP addresses to integers for range comparison
			uint oldIpInt = GetAddressAsInt(oldIPAddress);
			// Search bounds are the start and end of the network the device belongs to, or of the
			// network that contains its old address.
			uint startIpInt = GetAddressAsInt(net.StartIPAddress);
			uint endIpInt = GetAddressAsInt(net.EndIPAddress);

			// Calculate the range to search around the device's old IP address (and not outside the available range)
			uint searchRange = Math.Max(oldIpInt - startIpInt, endIpInt - oldIpInt);
			// The rings widen by 8 until they reach the farther end of the network. Example: range
			// .1 to .254 with the old address .10 gives a searchRange of 244 and 31 loops. Loop 0
			// covers offsets 0 to 8 on both sides, and loop 1 covers 8 to 16.
			int numLoops = (int)(searchRange / blockSize) + 1;

			for (int loop = 0; loop < numLoops; loop++)
			{
				cancellationToken.ThrowIfCancellationRequested();

				uint innerRange = (uint)(loop * blockSize);
				uint outerRange = (uint)((loop + 1) * blockSize);

				// Addresses already known to answer are left out, because they belong to other
				// responders.
				System.Net.IPAddress[] usableIPAddresses = GetSurroundingIPAddresses(oldIPAddress, net, innerRange, outerRange);

				// If there are no usable IP addresses, continue to the next loop
				if (usableIPAddresses.Length == 0)
				{
					continue;
				}

				List<string> usableIPAddressesStringList = [];

				foreach (System.Net.IPAddress ip in usableIPAddresses)
				{
					usableIPAddressesStringList.Add(ip.ToString());
				}

				ICollection<string> upIPAddresses = await PingAddresses(usableIPAddressesStringList, device.NetworkId, cancellationToken);

				if (upIPAddresses.Count == 0)
				{
					continue;
				}

				foreach (string ipAddress in upIPAddresses)
				{
					cancellationToken.ThrowIfCancellationRequested();

					// Something answered at this IP address, let's check the MAC address
					Device possibilityDevice = new()
					{
						IPAddress = ipAddress,
						SerialNumber = "UNKNOWN",
						MACAddress = "UNKNOWN",
						FirmwareVersion = "UNKNOWN",
						InProgress = true,
						DeviceImage = "unknown_device_icon.png"
					};

					// Only a device whose lookup passed the MAC checks comes back here.
					ICollection<Device> possibilityList = await GetMACAddressForDevicesAsync([possibilityDevice], cancellationToken);
					if (possibilityList.Count == 0)
					{
						continue;
					}

					// See if we can find the one with the matching MAC address
					Device? foundDevice = possibilityList.Where(d => d.MACAddress == device.MACAddress).FirstOrDefault();
					// The match is an exact string comparison with the MAC saved for the device.
					if (foundDevice != null)
					{
						// We have discovered the device at a new address
						device.IPAddress = foundDevice.IPAddress;
						// The device keeps its identity. Only the address, the ping flag and the
						// network change.
						device.PingResult = true;
						device.NetworkId = net.Id;

						// Associate the MAC Address with the new IP Address.
						GetNetworkNode(device.IPAddress).SetMAC(device.MACAddress);

						await OnUpdateDeviceAsync(device);
						return true;
					}
				}

			}

			// If we didn't find the device, we couldn't relocate it
			return false;
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Relocate operation canceled.");
			throw;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	/// <summary>
	///     Gets an array of IP addresses surrounding a given known address within a specified network.
	/// </summary>
	/// <param name="knownAddress"> The known IP address around which to find surrounding addresses. </param>
	/// <param name="innerRange"> The inner boundary of the range to search. </param>
	/// <param name="outerRange"> The outer boundary of the range to search. </param>
	/// <returns>
	///     An array of IPAddress objects representing the surrounding addresses within the specified network and range,
	///     excluding any addresses already in use.
	/// </returns>
	private System.Net.IPAddress[] GetSurroundingIPAddresses(System.Net.IPAddress knownAddress, FoundNetwork net, uint innerRange, uint outerRange)
	{
		// Swapping lets callers pass the two bounds in either order.
		if (innerRange > outerRange)
		{
			// Swap the values if inner is greater than outer
			(outerRange, innerRange) = (innerRange, outerRange);
		}

		// Convert the known address to a UInt32 for easier manipulation
		byte[] knownAddressBytes = knownAddress.GetAddressBytes();
		// This uses the same byte reversal as GetAddressAsInt in RelocateAsync.
		Array.Reverse(knownAddressBytes);
		uint knownAddressInt = BitConverter.ToUInt32(knownAddressBytes, 0);

		// Convert network addresses to UInt32 for boundary checks
		byte[] networkAddressBytes = net.StartIPAddress.GetAddressBytes();
		Array.Reverse(networkAddressBytes);
		uint networkAddressInt = BitConverter.ToUInt32(networkAddressBytes, 0);

		byte[] broadcastAddressBytes = net.EndIPAddress.GetAddressBytes();
		Array.Reverse(broadcastAddressBytes);
		uint broadcastAddressInt = BitConverter.ToUInt32(broadcastAddressBytes, 0);

		List<System.Net.IPAddress> ipAddressArray = [];
		// Loop through the range around the known address
		for (int i = -((int)outerRange); i <= (int)outerRange; i++)
		{
			// Offsets inside innerRange belong to earlier rings. With innerRange 0, the known
			// address itself is included.
			if (Math.Abs(i) >= innerRange)
			{
				uint potentialAddressInt = (uint)(knownAddressInt + i);

				// Ensure the address is within the network range
				if (potentialAddressInt >= networkAddressInt && potentialAddressInt <= broadcastAddressInt)
				{
					// Reversing again turns the integer back into network byte order before
					// building the address.
					byte[] potentialAddressBytes = BitConverter.GetBytes(potentialAddressInt);
					Array.Reverse(potentialAddressBytes);
					System.Net.IPAddress potentialAddress = new(potentialAddressBytes);

					// If the IP Address is not pinging in our collection, then add it to the list
					if (!GetNetworkNode(potentialAddress.ToString()).Ping)
						ipAddressArray.Add(potentialAddress);
				}
			}
		}

		return ipAddressArray.ToArray();
	}

	/// <summary>
	///     Loads the factory default configuration for the selected device.
	/// </summary>
	/// <remarks>
	///     This method resets the device to its default configuration by:
	///     For new devices, logs in and changes the web password to the default password
	///     Clearing user, schedule, and Wiegand format records
	///     Adding default schedules ('Never' and 'Always')
	/// 	Adding default Wiegand formats
	/// 	Adding default point table
	///     If any step fails, the method returns false.
	/// </remarks>
	/// <returns> True if the factory configuration is successfully loaded for all steps; otherwise, false. </returns>
	public async Task<bool> LoadFactoryDefaultConfigAsync()
	{
		if (!HasDevice)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(LoadFactoryDefaultConfigAsync), "No device selected");
			return false;
		}

		Gizmo gizmo = SelectedGizmo;

		// Runs only for Plus devices whose password for the current connection state still equals
		// the serial number.
		if (gizmo.IsPlus && gizmo.GetPassword(gizmo.State) == gizmo.SerialNumber)
		{
			if (!await ConnectionManager.SetWebUserAsync(AppSettings.EIDCPlusPassword, gizmo))
			{
				return false;
			}

			// The device now requires the new web password, so store it and force a new connection
			_selectedDevice.Password = gizmo.Password = AppSettings.EIDCPlusPassword;
			// Once State is reset, the next call builds a new connection with the new password.
			gizmo.State = ConnectionType.NotSet;
		}

		// Steps run in order and stop at the first failure. Completed steps are not undone, so
		// false can leave the device cleared but not fully configured.
		if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.Cards, gizmo))
		{
			return false;
		}

		if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.Schedules, gizmo))
		{
			return false;
		}

		if (!await ConnectionManager.ClearRecordsAsync(RecordTypes.WiegandFormats, gizmo))
		{
			return false;
		}

		if (!await ConnectionManager.AddScheduleAsync(Schedule.Never, gizmo))
		{
			return false;
		}

		if (!await ConnectionManager.AddScheduleAsync(Schedule.Always, gizmo))
		{
			return false;
		}

		if (!await DefineWiegandFormatsAsync())
		{
			return false;
		}

		if (!await DefinePointTableAsync())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	///     Locks the device.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> LockAsync()
	{
		return HasDevice && await ConnectionManager.LockAsync(SelectedGizmo);
	}

	/// <summary>
	///     Applies a momentary unlock the device.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> MomentaryUnlockAsync()
	{
		return HasDevice && await ConnectionManager.MomentaryUnlockAsync(SelectedGizmo);
	}

	/// <summary>
	///     Reboots the device.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> RebootAsync()
	{
		if (!HasDevice)
		{
			return false;
		}

		const string currentMethod = nameof(RebootAsync);

		bool results = await ConnectionManager.RebootAsync(SelectedGizmo);
		if (results)
		{
			// This source is never cancelled here. The wait ends on success, after the tries run
			// out, or on an error.
			var cancellationTokenSource = new CancellationTokenSource();
			try
			{
				results = await WaitForRebootAsync(true, false, cancellationTokenSource.Token);
			}
			catch (OperationCanceledException)
			{
				LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "WaitForRebootAsync was canceled.");
			}
			finally
			{
				cancellationTokenSource.Dispose();
			}
		}
		return results;
	}

	/// <summary>
	///     Resets the device database.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> ResetDatabaseAsync()
	{
		return HasDevice && await ConnectionManager.ResetDatabaseAsync(SelectedDevice.IsManaged, SelectedGizmo);
	}

	/// <summary>
	///     Clears the events from the device.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> ResetEventsAsync()
	{
		if (!HasDevice)
		{
			return false;
		}

		// Reset before the clear is sent, and stays reset even if the clear fails.
		_selectedDevice.EventList.LastEventPulledIndex = -1;

		return await ConnectionManager.ClearRecordsAsync(RecordTypes.Events, SelectedGizmo);
	}

	/// <summary>
	///     Reverts to a saved persistent schedule.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> RevertToScheduleAsync()
	{
		return HasDevice && await ConnectionManager.RevertToScheduleAsync(SelectedGizmo);
	}

	/// <summary>
	///     Synchronizes the device time with the current local time.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> SetTimeAsync()
	{
		return HasDevice && await ConnectionManager.SetTimeAsync(SelectedGizmo);
	}

	/// <summary>
	///     Toggles the device built-in buzzer.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> ToggleBuzzerAsync()
	{
		if (!HasDevice || _selectedDevice.InputsOutputs.IsEmpty)
		{
			return false;
		}

		return await ConnectionManager.ToggleInputAsync(_selectedDevice.InputsOutputs.BUZ, SelectedGizmo);
	}

	/// <summary>
	///     Toggles the device input.
	/// </summary>
	/// <param name="ioPoint"> The input/output to toggle. </param>
	/// <returns></returns>
	public async Task TogglePointAsync(InputOutput ioPoint)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(TogglePointAsync), ioPoint.Name);

		await OnStatusUpdateAsync(string.Format(DisplayStrings.TogglingPoint, ioPoint.Name));
		await ConnectionManager.ToggleInputAsync(ioPoint, SelectedGizmo);
	}

	/// <summary>
	///     Unlocks the device.
	/// </summary>
	/// <returns></returns>
	public async Task<bool> UnlockAsync()
	{
		return HasDevice && await ConnectionManager.UnlockAsync(SelectedGizmo);
	}

	#endregion Public Methods

	#region NetworkNodes

	/// <summary>
	///     Retrieves the collection of network nodes.
	/// </summary>
	/// <returns>
	///     The collection of network nodes.
	/// </returns>
	public ObservableCollection<NetworkNode> NetworkNodes => _networkNodes.ToObservableCollection;

	/// <summary>
	///     Retrieves the ping status of a network IP Address.
	/// </summary>
	/// <param name="ipAddress"></param>
	/// <returns> The ping status. </returns>
	/// <exception cref="ArgumentNullException"> Throws if IP Address is null or empty. </exception>
	public NetworkNode GetNetworkNode(string ipAddress)
	{
		if (string.IsNullOrEmpty(ipAddress))
		{
			throw new ArgumentNullException(nameof(ipAddress), "IP Address cannot be null or empty");
		}

		// A node is created on first use, so this never returns null for a non-empty address. It
		// is called from concurrent discovery tasks.
		_networkNodes.AddIfMissing(ipAddress);
		// Raised on every call, even when the node already existed.
		RaisePropertyChanged(nameof(NetworkNodes));

		return _networkNodes[ipAddress];
	}

	/// <summary>
	///     Removes a network node from the registry by its unique identifier.
	/// </summary>
	/// <param name="ipAddress"> The unique identifier of the network node to remove. </param>
	/// <exception cref="ArgumentNullException"> Throws if IP Address is null or empty. </exception>
	public void RemoveNetworkNode(string ipAddress)
	{
		if (string.IsNullOrEmpty(ipAddress))
		{
			throw new ArgumentNullException(nameof(ipAddress), "IP Address cannot be null or empty");
		}

		_networkNodes.Remove(ipAddress);
		RaisePropertyChanged(nameof(NetworkNodes));
	}

	/// <summary>
	///     Clears all network nodes from the collection.
	/// </summary>
	public void ClearNetworkNodes()
	{
		_networkNodes.Clear();
		RaisePropertyChanged(nameof(NetworkNodes));
	}

	/// <summary>
	///     Gets the name of the network given a networkId.
	/// </summary>
	/// <param name="networkId"> The unique identifier of the network. </param>
	/// <returns>
	///     The name of the network. If the network is not found, it returns "UNKNOWN".
	/// </returns>
	/// <remarks>
	///     This method retrieves the network from the `availableNetworks` collection using the provided networkId.
	///     If the network is empty, it means that the network was not found, so the method returns "UNKNOWN".
	///     Otherwise, it returns the name of the found network.
	/// </remarks>
	private string GetNetworkName(string networkId)
	{
		FoundNetwork foundNet = AvailableNetworks.GetById(networkId);
		// The literal "UNKNOWN" is stored in the node cache for networks that are not found.
		return !foundNet.IsEmpty ? foundNet.Name : "UNKNOWN";
	}

	/// <summary>
	///     Queries a list of devices to retrieve their MAC addresses.
	/// </summary>
	/// <param name="devices"> The list of devices to query. </param>
	/// <returns> A list of devices that responded as possible devices. </returns>
	private async Task<ICollection<Device>> GetMACAddressForDevicesAsync(List<Device> devices, CancellationToken cancellationToken)
	{
		// Checks run with Parallel.ForEachAsync, at Environment.ProcessorCount at a time by
		// default. Accepted devices are returned, plus devices that answered but whose MAC is
		// undetermined.
		const string currentMethod = nameof(GetMACAddressForDevicesAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, devices.Count);

		List<Device> goodDevices = [];
		// goodDevices is a plain List shared by the parallel tasks, so every Add takes this lock.
		object goodDeviceLock = new();

		string message = string.Empty;

		// Buffer log messages generated by parallel tasks.
		// Parallel tasks should not log directly; instead, they enqueue messages here.
		// After the parallel section, the main thread drains the queue and emits logs serially.
		ConcurrentQueue<CachedLogEntry> logCache = [];

		try
		{
			// Run queries in parallel.
			await Parallel.ForEachAsync(devices, cancellationToken, async (device, cancellationToken) =>
			{
				cancellationToken.ThrowIfCancellationRequested();

				// reportProgress is true for every outcome except a confirmed MAC. Those devices
				// take their progress step later, in DiscoverNewDevices.
				bool isNotADevice = false;
				bool reportProgress = true;
				string mac = "UNKNOWN";

				// Best-effort reverse DNS. Exceptions here are normal and should NOT spam logs.
				try
				{
					IPHostEntry hostEntry = await Dns.GetHostEntryAsync(device.IPAddress, cancellationToken);

					device.HostName = hostEntry.HostName;

					// "Respondant has a hostname and is not a device"
					if (!string.IsNullOrEmpty(hostEntry.HostName) &&
						!hostEntry.HostName.Equals(device.IPAddress, StringComparison.OrdinalIgnoreCase) &&
						!hostEntry.HostName.Equals("EIDC32.lan", StringComparison.OrdinalIgnoreCase) &&
						!hostEntry.HostName.Equals("EIDCPLUS.lan", StringComparison.OrdinalIgnoreCase))
					{
						// Buffer log instead of calling LogDebug from a parallel context.
						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Debug,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
							[currentMethod, "Respondant has a hostname and is not a device", hostEntry.HostName]));

						// A host name other than the IP text or the two names above marks the
						// address as not a device. It then skips all MAC checks and keeps mac
						// "UNKNOWN".
						isNotADevice = true;
					}

					// A host name of "EIDC32.lan" forces the non-Plus path before the MAC query.
					if (hostEntry.HostName.Equals("EIDC32.lan", StringComparison.OrdinalIgnoreCase))
					{
						device.IsPlus = false;
					}
				}
				catch (SocketException sex)
				{
					// This is the normal, expected failure path when PTR isn't available.
					logCache.Enqueue(new CachedLogEntry(
						LogLevel.Information,
						"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲",
						[currentMethod, $"Failed to get host name for IP Address {device.IPAddress}", sex.Message]));
				}

				if (!isNotADevice)
				{
					CommandResponse response;

					// Cached list to Find the MAC Address.
					if (!AppSettings.BypassARPTable)
					{
						// The ARP error text is ignored here. Only the mac value matters.
						_arp.SendARPRequest(device.IPAddress, ref mac);
					}

					// Otherwise actually ask the device via TCP or REST interface.
					if (Global.IsUnknown(mac))
					{
						response = await ConnectionManager.GetMACAddressAsync(device.Gizmo);

						// "BADNESS" marks a responder that the Gizmo reports as not a device. It
						// is rejected below.
						if (!device.Gizmo.IsADevice)
							mac = "BADNESS";
						else if (response.Success)
							mac = response.Data;
						else if (response.RawResponse.Length > 0)
							mac = DisplayStrings.Undetermined;
					}

					// If a Plus query gets nothing usable, the device is asked once more as
					// non-Plus. IsPlus stays false after that.
					if (device.IsPlus && Global.IsUnknownOrUndetermined(mac))
					{
						device.IsPlus = false;

						response = await ConnectionManager.GetMACAddressAsync(device.Gizmo);
						if (response.Success)
							mac = response.Data;
						else if (response.RawResponse.Length > 0)
							mac = DisplayStrings.Undetermined;
					}

					// Outcomes checked in order: "BADNESS" is rejected; Undetermined is accepted
					// without setting a MAC or serial; unknown is rejected; a MAC whose first six
					// hex digits after removing '.' and '-' are not 0014E4 is rejected; anything
					// else is accepted.
					if (string.Equals(mac, "BADNESS", StringComparison.OrdinalIgnoreCase))
					{
						string msg = $"Received a web page for device at {device.IPAddress}, not an EIDC device, skipping";

						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Debug,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
							[currentMethod, msg]));
					}
					else if (string.Equals(mac, DisplayStrings.Undetermined, StringComparison.OrdinalIgnoreCase))
					{
						message = "Unable to determine the MACAddress yet, but the device did respond, so proceeding";

						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Information,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
							[currentMethod, message]));

						lock (goodDeviceLock)
						{
							goodDevices.Add(device);
						}
					}
					else if (Global.IsUnknown(mac))
					{
						string msg = string.Format(DisplayStrings.UnknownMACAddress, device.IPAddress);

						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Debug,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
							[currentMethod, msg]));
					}
					else if (mac.Replace(".", "").Replace("-", "").Substring(0, 6) != "0014E4")
					{
						// Rejected addresses are left out of goodDevices. Their MAC result is
						// still cached below.
						string msg = string.Format(DisplayStrings.InvalidMACAddress, mac, device.IPAddress);

						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Debug,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
							[currentMethod, msg]));
					}
					else
					{
						reportProgress = false;

						logCache.Enqueue(new CachedLogEntry(
							LogLevel.Information,
							"ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
							[currentMethod, $"MACAddress for IP Address ({device.IPAddress}) is {mac}"]));

						device.MACAddress = mac;
						// Example: "00-14-E4-01-02-03" becomes "0014E4010203". Its last six hex
						// digits, 010203, give serial "66051".
						device.SerialNumber = ConvertMACAddressToSerial(mac);
						device.QueriedARPTable = !AppSettings.BypassARPTable;

						lock (goodDeviceLock)
						{
							goodDevices.Add(device);
						}
					}
				}

				if (reportProgress)
				{
					await OnProgressUpdateAsync(DiscoverProgress + _progressAmountPerDevice);
				}

				// The result is cached for every probed address, including "UNKNOWN" and
				// "BADNESS".
				GetNetworkNode(device.IPAddress).SetMAC(mac);

				await UpdateDeviceProgressBarAsync(device, DiscoveryProgress.MacAddressEnd);
			});

			// Now write all logs on this single thread
			foreach (CachedLogEntry entry in logCache)
			{
				// Log entries are written only after every parallel task has finished, in the
				// order they were queued.
				switch (entry.Level)
				{
					case LogLevel.Debug:
						LogDebug(entry.Message, entry.Args ?? []);
						break;

					case LogLevel.Information:
						LogInformation(entry.Message, entry.Args ?? []);
						break;

					case LogLevel.Warning:
						LogWarning(entry.Message, entry.Args ?? []);
						break;

					case LogLevel.Error:
						if (entry.Exception != null)
						{
							LogException(_logger, currentMethod, entry.Exception);
						}
						else
						{
							_logger.LogError(entry.Message, entry.Args ?? []);
						}
						break;
				}
			}
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Get MAC Address operation canceled.");
			await OnProgressUpdateAsync(0);
			throw;
		}
		catch (Exception ex)
		{
			// Any other error discards the devices already accepted in this call.
			LogException(_logger, currentMethod, ex);
			return [];
		}

		return goodDevices;
	}

	/// <summary>
	///     Defines the Wiegand formats for the device.
	/// </summary>
	private async Task<bool> DefineWiegandFormatsAsync()
	{
		const string currentMethod = nameof(DefineWiegandFormatsAsync);

		List<WiegandFormatPointRecord> wiegandFormatRecords = [];

		// Indexes 0 to 7 follow list order, so inserting or reordering entries renumbers every
		// later format. In the 34-bit entry, EvenMaskValue covers bits 17 to 33 and OddMaskValue
		// bits 0 to 16. In the 26-bit entry they cover bits 13 to 25 and 0 to 12.
		ushort ix = 0;
		// Create wiegand 40-bit VALUE_PIV format; Used for PIV cards
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "Wiegand 40-bit PIV", PinCode = 0, Bidirectional = 0, Bits = 40, CardStart = 17, CardLength = 24, SiteStart = 1, SiteLength = 16, EvenMaskValue = 0L, OddMaskValue = 0L, ParityEnabled = 0 }); // PIV
																																																								 // Create wiegand Value 1 BASIC format; Used for Cards and current Keypad "Tag" formats
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "Wiegand 34-bit format", PinCode = 0, Bidirectional = 0, Bits = 34, CardStart = 18, CardLength = 16, SiteStart = 2, SiteLength = 16, EvenMaskValue = 0x3FFFE0000, OddMaskValue = 0x1FFFF, ParityEnabled = 1 }); // Basic
																																																								 // Create wiegand Value 2 WIEG26 format; Used for Cards and legacy keypads
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "Wiegand 26-bit format", PinCode = 0, Bidirectional = 1, Bits = 26, CardStart = 10, CardLength = 16, SiteStart = 2, SiteLength = 8, EvenMaskValue = 0x3FFE000, OddMaskValue = 0x1FFF, ParityEnabled = 1 }); // WIEG26
																																																								 // Create wiegand KEY VALUE format; Used for Keypad "Key" format
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "ProxPro Keypad 4-bit key", PinCode = 1, Bidirectional = 0, Bits = 4, CardStart = 1, CardLength = 4, SiteStart = 1, SiteLength = 0, EvenMaskValue = 0, OddMaskValue = 0, ParityEnabled = 1 }); // Keypad Key
																																																								 // Create wiegand Indala 27-bit format; Used for Cards and keypads
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "Indala 27-bit", PinCode = 0, Bidirectional = 0, Bits = 27, CardStart = 14, CardLength = 14, SiteStart = 1, SiteLength = 13, EvenMaskValue = 0, OddMaskValue = 0, ParityEnabled = 0 }); // Indala 27
																																																								 // Create wiegand Indala 29-bit format; Used for Cards and keypads
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "Indala 29-bit", PinCode = 0, Bidirectional = 0, Bits = 29, CardStart = 15, CardLength = 15, SiteStart = 1, SiteLength = 14, EvenMaskValue = 0, OddMaskValue = 0, ParityEnabled = 0 }); // Indala 29
																																																								 // Create wiegand 8-bit burst key format; Used for secondary "burst" keypad key code
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "8-bit burst key", PinCode = 1, Bidirectional = 0, Bits = 8, CardStart = 5, CardLength = 4, SiteStart = 1, SiteLength = 0, EvenMaskValue = 0, OddMaskValue = 0, ParityEnabled = 1 }); // Burst Key
																																																								 // Create wiegand 35-bit corporate 1000 (SPECIAL) format; Used in specialty applications
		wiegandFormatRecords.Add(new WiegandFormatPointRecord { Index = ix++, Name = "35-bit corporate 1000", PinCode = 0, Bidirectional = 0, Bits = 35, CardStart = 15, CardLength = 20, SiteStart = 2, SiteLength = 13, EvenMaskValue = 0, OddMaskValue = 0, ParityEnabled = 0 }); // C1000 35

		if (!await ConnectionManager.AddWiegandFormatsAsync(wiegandFormatRecords, SelectedGizmo))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	///     Defines the point table.
	/// </summary>
	private async Task<bool> DefinePointTableAsync()
	{
		string currentMethod = "DefinePointTableAsync";
		List<IBasePoint> points = [];

		Gizmo gizmo = _selectedDevice.Gizmo;
		bool isPlus = gizmo.IsPlus;
		try
		{
			#region "Build point table"

			// Indexes are handed out in sequence. Changing the order renumbers every later point
			// and every reference built from these variables.
			int ixpt = 0;
			int SystemManagerPointIX = ixpt++;
			System.Int32 DriverOnePointIX = ixpt++;
			System.Int32 EventManagerPointIX = ixpt++;
			System.Int32 ScheduleManagerPointIX = ixpt++;
			// On Plus devices this point and APBCommunicationPointIX take no index, and their
			// value 0 is never used. Every later index shifts down: InputPointOneIX is 7 normally
			// and 5 on Plus, and the table has 33 points normally and 31 on Plus.
			System.Int32 DeviceManagerPointIX = isPlus ? 0 : ixpt++;
			System.Int32 APBManagerPointIX = ixpt++;
			System.Int32 APBCommunicationPointIX = isPlus ? 0 : ixpt++;
			System.Int32 InputPointOneIX = ixpt++;
			System.Int32 InputPointTwoIX = ixpt++;
			System.Int32 InputPointThreeIX = ixpt++;
			System.Int32 InputPointFourIX = ixpt++;
			System.Int32 TamperPointIX = ixpt++;
			System.Int32 OutputPointOneIX = ixpt++;
			System.Int32 OutputPointTwoIX = ixpt++;
			System.Int32 OutputPointThreeIX = ixpt++;
			System.Int32 OutputPointFourIX = ixpt++;
			System.Int32 OutputPointFiveIX = ixpt++;
			System.Int32 OutputPointSixIX = ixpt++;
			System.Int32 ReaderPointOneIX = ixpt++;
			System.Int32 ReaderPointTwoIX = ixpt++;
			System.Int32 DoorAccessServicePointIX = ixpt++;
			System.Int32 TriggerPointDoorLockedIX = ixpt++;
			System.Int32 TriggerPointDoorScheduleIX = ixpt++;
			System.Int32 TriggerPointOverrideIX = ixpt++;
			System.Int32 InputListDoorLockedIX = ixpt++;
			System.Int32 InputListDoorScheduleIX = ixpt++;
			System.Int32 DOTLDoorLockedIX = ixpt++;
			System.Int32 AlarmServicePointIX = ixpt++;
			System.Int32 TriggerPointAlarmServiceIX = ixpt++;
			System.Int32 InputListAlarmServiceIX = ixpt++;
			System.Int32 MinTermPoint33IX = ixpt++;
			System.Int32 OutputListOverrideIX = ixpt++;
			System.Int32 MinTermListIX = ixpt++;

			// These values are passed to the point constructors as they are. They are not drawn
			// from ixpt and do not shift on Plus.
			int RASOutput = 10;
			int ReaderOneBeepAll = 11;
			int ReaderTwoBeepAll = 12;
			int ReaderTwoBeepCurse = 13;
			int ReaderOneGLED = 14;
			int ReaderTwoGLED = 16;
			int ReaderOneRTE = 17;
			int ReaderTwoExit = 18;
			int UTILITY_FORM_C_CONTACT = 19;
			int AUX_LOCK_RELAY = 20;
			int AUX_FREE_RELAY = 21;

			// Points are added in ascending index order.
			points.Add(new SystemManagerPoint(SystemManagerPointIX));

			points.Add(new DriverPoint(DriverOnePointIX, ReaderPointOneIX, ReaderPointTwoIX, TamperPointIX, InputPointOneIX, InputPointTwoIX, InputPointThreeIX, InputPointFourIX, OutputPointOneIX, OutputPointTwoIX, OutputPointThreeIX, OutputPointFourIX, OutputPointFiveIX, OutputPointSixIX));

			points.Add(new EventManagerPoint(EventManagerPointIX));

			points.Add(new ScheduleManagerPoint(ScheduleManagerPointIX));

			if (!isPlus)
			{
				points.Add(new DeviceManagerPoint(DeviceManagerPointIX));
			}

			points.Add(new APBManagerPoint(APBManagerPointIX));

			if (!isPlus)
			{
				points.Add(new APBCommunicationPoint(APBCommunicationPointIX));
			}

			points.Add(new InputPoint(InputPointOneIX, TriggerPointAlarmServiceIX, ReaderOneBeepAll, DriverOnePointIX, 1));
			points.Add(new InputPoint(InputPointTwoIX, TriggerPointOverrideIX, ReaderTwoBeepAll, DriverOnePointIX, 2));
			points.Add(new InputPoint(InputPointThreeIX, ReaderTwoBeepCurse, DriverOnePointIX, 3));
			points.Add(new InputPoint(InputPointFourIX, ReaderOneGLED, DriverOnePointIX, 4));
			points.Add(new TamperPoint(TamperPointIX, RASOutput, DriverOnePointIX));
			points.Add(new OutputPoint(OutputPointOneIX, ReaderTwoGLED, DriverOnePointIX, OutputMode.OnEnergize, InputListDoorLockedIX, 1));
			points.Add(new OutputPoint(OutputPointTwoIX, ReaderOneRTE, DriverOnePointIX, OutputMode.OnEnergize, 2));
			points.Add(new OutputPoint(OutputPointThreeIX, ReaderTwoExit, DriverOnePointIX, OutputMode.OnEnergize, InputListDoorLockedIX, 3));
			points.Add(new OutputPoint(OutputPointFourIX, UTILITY_FORM_C_CONTACT, DriverOnePointIX, OutputMode.OnEnergize, 4));
			points.Add(new OutputPoint(OutputPointFiveIX, AUX_LOCK_RELAY, DriverOnePointIX, OutputMode.OnEnergize, 5));
			points.Add(new OutputPoint(OutputPointSixIX, AUX_FREE_RELAY, DriverOnePointIX, OutputMode.OnEnergize, 6));
			points.Add(new ReaderPoint(ReaderPointOneIX, TriggerPointDoorLockedIX, DriverOnePointIX, CardReaderDirection.In, CardReaderMode.Reader));
			points.Add(new ReaderPoint(ReaderPointTwoIX, TriggerPointDoorScheduleIX, DriverOnePointIX, CardReaderDirection.Out, CardReaderMode.ReaderAndKeypad));
			points.Add(new AccessServicePoint(DoorAccessServicePointIX, OutputListOverrideIX, InputListDoorLockedIX, InputListDoorScheduleIX, TriggerPointDoorLockedIX, InputPointOneIX, DOTLDoorLockedIX));
			points.Add(new TriggerPoint(TriggerPointDoorLockedIX, ReaderPointOneIX, DoorAccessServicePointIX));
			points.Add(new TriggerPoint(TriggerPointDoorScheduleIX, ReaderPointTwoIX, DoorAccessServicePointIX));
			points.Add(new TriggerPoint(TriggerPointOverrideIX, InputPointTwoIX, DoorAccessServicePointIX));
			points.Add(new SubscriberListPoint(InputListDoorLockedIX, [OutputPointThreeIX, OutputPointOneIX]));
			points.Add(new SubscriberListPoint(InputListDoorScheduleIX, [OutputPointFourIX]));
			points.Add(new DOTLPoint(DOTLDoorLockedIX, DoorAccessServicePointIX, 0, MinTermListIX));
			points.Add(new AlarmServicePoint(AlarmServicePointIX, TriggerPointAlarmServiceIX, 5, InputListAlarmServiceIX, MinTermPoint33IX));
			points.Add(new TriggerPoint(TriggerPointAlarmServiceIX, InputPointOneIX, AlarmServicePointIX, TriggerMode.Pulse, 5, 0));
			points.Add(new SubscriberListPoint(InputListAlarmServiceIX, [OutputPointTwoIX]));
			points.Add(new MinTermPoint(MinTermPoint33IX, [InputPointThreeIX, DOTLDoorLockedIX, DoorAccessServicePointIX], [true, true, true]));
			points.Add(new PublisherListPoint(OutputListOverrideIX, [InputPointOneIX]));
			points.Add(new MinTermPoint(MinTermListIX, 8));

			// The local PointEngine is replaced only after the device has accepted the points.
			if (!await AddPoints(points))
			{
				return false;
			}

			_selectedDevice.PointEngine.Clear();
			_selectedDevice.PointEngine.AddRange(points);

			// The method's result is the result of this reset, after the local table has already
			// been replaced.
			return await ConnectionManager.ResetPointEngineAsync(gizmo);
			#endregion "Build point table"
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}

	public async Task<bool> AddPoints(List<IBasePoint> points)
	{
		string currentMethod = nameof(AddPoints);
		try
		{
			return await ConnectionManager.AddPointsAsync(points, SelectedGizmo);
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}
	#endregion NetworkNodes

	#region Private helper methods.

	/// <summary>
	///     Generates a blank hosted config file and saves it.
	/// </summary>
	private async Task<HostedConfig> GenerateBlankHostedConfigFileAsync()
	{
		HostedConfig data = new(true);
		// Overwrites any existing file, including an unreadable one, with a blank config. A failed
		// save is ignored and the blank config is still returned.
		await SaveHostedConfigAsync(data);
		return data;
	}

	/// <summary>
	///     Generates a blank discover data file and saves it.
	/// </summary>
	/// <param name="hasRememberedDevices"> Whether the device has remembered devices from previous discovery operations. </param>
	private async Task<DiscoverData> GenerateBlankDiscoverFileAsync(bool hasRememberedDevices)
	{
		// Get the currently active network as default
		FoundNetwork net = AvailableNetworks.GetActive();
		// Also selects that network in AvailableNetworks as a side effect.
		AvailableNetworks.SelectedName = net.Name;
		DiscoverData data = new()
		{
			HasRememberedDevices = hasRememberedDevices,
			SelectedNetwork = net.Name,
			NetworkId = net.Id,
			StartAddress = net.StartAddress,
			EndAddress = net.EndAddress
		};
		// Saving also caches data as _discoverData, so a later DiscoverAsync uses this range.
		await SaveDiscoverDataAsync(data);

		return data;
	}

	/// <summary>
	///     Converts a MAC address to a serial number for EIDC devices.
	/// </summary>
	/// <param name="macAddress"> The MAC address to convert. </param>
	/// <returns></returns>
	private string ConvertMACAddressToSerial(string macAddress)
	{
		// Any value that IsUnknown reports becomes "UNKNOWN" without parsing.
		if (Global.IsUnknown(macAddress))
		{
			return "UNKNOWN";
		}

		string currentMethod = nameof(ConvertMACAddressToSerial);
		try
		{
			// Only '.' and '-' are removed. A colon-separated or lower-case MAC fails the exact
			// prefix check below and gives "UNKNOWN".
			string result = macAddress.Trim().Replace(".", "").Replace("-", "");
			if (result.Substring(0, 6) != "0014E4")
			{
				return "UNKNOWN";
			}
			// The last six of the twelve hex digits form the serial in decimal. Anything that is
			// not hex there is caught and gives "UNKNOWN".
			return Convert.ToUInt64(result.Substring(6, 6), 16).ToString();
		}
		catch (Exception ex)
		{
			string message = "Error converting MAC Address \"" + macAddress + "\" to Serial Number: " + ex.Message;
			LogException(_logger, currentMethod, message, true, ex);
			return "UNKNOWN";
		}
	}

	#endregion Private helper methods.
}
