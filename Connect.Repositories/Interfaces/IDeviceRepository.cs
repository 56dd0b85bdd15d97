using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Models.EventHandlers;
using Connect.Models.REST;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response.Models;

namespace Connect.Repositories.Interfaces;

/// <summary>
/// Repository contract for discovered devices and the commands sent to them, on top of the shared
/// IRepository members.
/// </summary>
public interface IDeviceRepository : IRepository
{
    #region Events

    /// <summary>
    /// These events are declared nullable, so whoever raises them must handle having no
    /// subscribers.
    /// </summary>
    event AddDeviceEventHandler? AddDeviceAsync;

    /// <summary>
    /// This event, along with DiscoverCompletedAsync and ProgressUpdateAsync, is declared
    /// non-nullable even though it may have no subscribers.
    /// </summary>
    event ClearDeviceListEventHandler ClearDeviceListAsync;

    event UpdateDeviceEventHandler? UpdateDeviceAsync;

    event StatusTextEventHandler? StatusUpdateAsync;

    event DiscoverEventHandler? DiscoverStartedAsync;

    event DiscoverEventHandler DiscoverCompletedAsync;

    event ProgressUpdateEventHandler ProgressUpdateAsync;

    #endregion

    /// <summary>
    /// GetDeviceList repopulates this same collection, so bindings to it see the update.
    /// </summary>
    ObservableCollection<Device> Devices { get; }

    AvailableNetworks AvailableNetworks { get; }

    /// <summary>
    /// This is null when no device is selected, and callers must handle that.
    /// </summary>
    Device? SelectedDevice { get; }

    /// <summary>
    /// This property is settable, so progress can be written from outside the repository as well as
    /// read.
    /// </summary>
    double DiscoverProgress { get; set; }

    Task<bool> AddPoints(List<IBasePoint> points);

    void ClearStatus();

    Task ClearListAsync();

    /// <summary>
    /// Attempts to find the MAC type address of the device through
    /// several measures, retaining whether the result was manual ARP lookup
    /// Important for future subsequent TCP calls
    /// </summary>
    /// <returns>MAC address in lower-case</returns>
    Task<string> FindMACAddressAsync();

    /// <summary>
    /// A generic call for a REST request, or set of requests
    /// </summary>
    Task<RESTResponse> GenericRESTCallAsync(RESTCall call);

    /// <summary>
    /// A generic call for a TCP request, or set of requests
    /// </summary>
    Task<string> GenericTCPCallAsync(TCPCall call);

    Device GetDevice(string deviceIdentifier);

    /// <summary>
    /// Gets the full status of the currently connected device
    /// </summary>
    Task<DeviceStatus> GetDeviceStatusAsync();

    /// <summary>
    /// The useRestEndpoint flag chooses whether the REST endpoint is used for this request.
    /// </summary>
    Task<List<DeviceEvent>> GetEventListAsync(List<int> eventIds, bool useRestEndpoint);

    Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint);

    /// <summary>
    /// The fromDisk flag chooses between the stored copy and the given gizmo as the source.
    /// </summary>
    Task<HostedConfig> GetHostedConfigAsync(bool fromDisk, Gizmo gizmo);

    Task<InputOutputList> GetInputsOutputsAsync(Dictionary<Models.Enums.InputType, int> ioPoints);

    /// <summary>
    /// Gets the list of devices and repopulates the <see cref="Devices" /> list
    /// </summary>
    ObservableCollection<Device> GetDeviceList();

    /// <summary>
    /// Gets the MAC type address of the indiciated device
    /// </summary>
    /// <param name="device">The device to query</param>
    /// <returns>MAC address in lower-case</returns>
    Task<string> GetTheMACAddressAsync(Device device);

    Task<NetworkInformation> GetNetworkInfoAsync();

    Task<IBasePoint?> GetPointAsync(int pointId);

    /// <summary>
    /// The REST command list depends on the device type, while the TCP list takes no such flag.
    /// </summary>
    ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus);

    ICollection<EndpointDescriptor> GetTCPCommands();

    Task<bool> PingAsync(Device device);

    /// <summary>
    /// Sends the given file to the currently connected device
    /// for the purposes of security
    /// </summary>
    Task<bool> SendCertificateToDeviceAsync(CertificateFile entity);

    Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract);

    /// <summary>
    /// Sends the given file to the currently connected Gizmo-Plus device
    /// </summary>
    Task<SendFileResults> SendFirmwareToDeviceAsync(FirmwareFile entity);

    /// <summary>
    /// Uploads the given <paramref name="entity"/> to the connected device
    /// </summary>
    Task<bool> SendHostedConfigAsync(HostedConfig entity);

    /// <summary>
    /// This overload targets the given gizmo, while the one above has no gizmo argument.
    /// </summary>
    Task<bool> SendHostedConfigAsync(HostedConfig entity, Gizmo gizmo);

    /// <summary>
    /// Sends the given <paramref name="networkInfo"/> to the connected device
    /// </summary>
    Task<bool> SendNetworkInfoAsync(NetworkInformation networkInfo, CancellationToken cancellationToken);

    Task ClearRememberedDeviceFileAsync();

    /// <summary>
    /// Gets the discover data file
    /// </summary>
    /// <param name="hasRememberedDevices">A flag for whether this call is to add possible remember devices to the list of discovered devices</param>
    Task<DiscoverData> GetDiscoverDataAsync(bool hasRememberedDevices);
    
    /// <summary>
    /// Gets the discover data file without creating new entries for remembered devices or raising events
    /// </summary>
    Task<DiscoverData> GetDiscoverDataSimpleAsync();
    
    /// <summary>
    /// Attempts to quickly retrieve the number of remembered devices for this site without fully reading the list
    /// </summary>
    /// <returns>The number of remembered devices</returns>
    int GetRememberedDeviceCount();

    /// <summary>
    /// Gets the stored device list for the current site from a file
    /// </summary>
    List<Device> LoadRememberedDeviceFile();

    /// <summary>
    /// Saves the given <paramref name="data" /> to the discovery file
    /// </summary>
    Task<bool> SaveDiscoverDataAsync(DiscoverData data);

    /// <summary>
    /// Saves the given <paramref name="entity" /> to the stored file
    /// </summary>
    Task<bool> SaveHostedConfigAsync(HostedConfig entity);

    /// <summary>
    /// Duplicates the <see cref="NetworkNodes"/> list to a file
    /// </summary>
    Task<bool> SaveNetworkNodesAsync();

    /// <summary>
    /// Saves the given <paramref name="deviceList"/> to a file for subsequent saves
    /// </summary>
    Task<bool> SaveRememberedDeviceFileAsync(ObservableCollection<Device> deviceList);

    #region Commands

    Task<bool> LoadFactoryDefaultConfigAsync();

    Task<bool> LockAsync();

    Task<bool> MomentaryUnlockAsync();

    Task<bool> RebootAsync();

    Task<bool> ResetDatabaseAsync();

    Task<bool> ResetEventsAsync();

    Task<bool> RevertToScheduleAsync();

    Task<bool> SetTimeAsync();

    Task<bool> ToggleBuzzerAsync();

    Task TogglePointAsync(InputOutput ioPoint);

    Task<bool> UnlockAsync();

    /// <summary>
    /// The cancellation token lets the caller give up waiting for the device to come back.
    /// </summary>
    Task<bool> WaitForRebootAsync(bool processDelay, bool reflash, CancellationToken cancellationToken);

    #endregion

    /// <summary>
    /// The cancellation token lets a caller stop a running discovery.
    /// </summary>
    Task DiscoverAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Re-discovers a single device that is in the discover data already
    /// and updates its information, then raises <see cref="AddDeviceAsync"/>
    /// </summary>
    /// <param name="id">The id of the object to look for</param>
    Task<bool> RediscoverAsync(string id);

    #region Network Nodes

    /// <summary>
    /// Nodes are identified by IP address string, as used by GetNetworkNode and RemoveNetworkNode.
    /// </summary>
    ObservableCollection<NetworkNode> NetworkNodes { get; }

    /// <summary>
    /// Clears out everything in the <see cref="NetworkNodes"/> list
    /// </summary>
    void ClearNetworkNodes();

    /// <summary>
    /// Returns null when no node has the given address.
    /// </summary>
    NetworkNode? GetNetworkNode(string ipAddress);

    void RemoveNetworkNode(string ipAddress);

    #endregion
}
