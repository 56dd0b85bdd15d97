/*
 * Declares the contract for device access. It covers discovering and listing devices, and reading
 * status, events, inputs/outputs and network details. It covers sending hosted configuration,
 * certificates and firmware, keeping a remembered-device file, and issuing control commands.
 * Because it extends IRepository, implementers also supply Init and SelectedGizmo. Listeners can
 * subscribe to its events to follow devices being added, updated or deleted, the list being
 * cleared, and status text changes.
 */
using System.Collections.ObjectModel;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.EventHandlers;
using RENLABEX.EntityLayer.REST;
using RENLABEX.EntityLayer.REST.Interfaces;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface IDeviceRepository : IRepository
    {
        void ClearStatus();
        /// <summary>
        /// The device list is an ObservableCollection so bound views see changes. GetList and
        /// GetListAsync return the same collection type.
        /// </summary>
        ObservableCollection<Device> Devices { get; }
        Task ClearListAsync();
        Task DiscoverAsync(string searchInfoJson);
        Task<string> FindMACAddressAsync();
        Task<RESTResponse> GenericRESTCallAsync(RESTCall call);
        Task<string> GenericTCPCallAsync(TCPCall call);
        Task<Device> GetAsync(string deviceIdentifier);
        Task<DeviceStatus> GetDeviceStatusAsync();
        Task<List<DeviceEvent>> GetEventListAsync(List<int> eventIds, bool useRestEndpoint);
        Task<EventQueueInfo> GetEventQueueInfoAsync(bool useRestEndpoint);
        /// <summary>
        /// The result is nullable, so callers must handle the case where no configuration comes
        /// back.
        /// </summary>
        Task<HostedConfig?> GetHostedConfigAsync(bool fromDisk, Gizmo gizmo);
        Task<InputOutputList> GetInputsOutputsAsync(Dictionary<EntityLayer.Enums.InputType, int> ioPoints);
        ObservableCollection<Device> GetList();
        Task<ObservableCollection<Device>> GetListAsync();
        Task<string> GetMACAddressAsync(string ipAddress, bool isPlus);
        Task<NetworkInformation> GetNetworkInfoAsync();
        Task<IBasePoint> GetPointAsync(int pointId);
        ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus);
        ICollection<EndpointDescriptor> GetTCPCommands();
        Task<bool> PingAsync();
        Task<bool> RediscoverAsync(string id);
        Task<bool> SaveHostedConfigAsync(HostedConfig entity);
        Task<bool> SendCertificateToDeviceAsync(CertificateFile entity);
        Task<SendFileResults> SendFirmwareToDeviceAsync(FirmwareFile entity);
        Task<bool> SendHostedConfigAsync(HostedConfig entity);
        /// <summary>
        /// This overload takes an explicit Gizmo. The single-argument form takes none.
        /// </summary>
        Task<bool> SendHostedConfigAsync(HostedConfig entity, Gizmo gizmo);
        Task<bool> SendNetworkInfoAsync(NetworkInformation networkInfo);

        /// <summary>
        /// Remembered-device persistence. Saving takes the whole collection, loading returns a
        /// plain List, and the count is read synchronously.
        /// </summary>
        Task<bool> SaveRememberedDeviceFileAsync(ObservableCollection<Device> deviceList);
        List<Device> LoadRememberedDeviceFile();
        int GetRememberedDeviceCount();
        Task ClearRememberedDeviceFileAsync();

        /// <summary>
        /// Device commands. Each reports its outcome as a bool, except TogglePointAsync, which
        /// returns a plain Task.
        /// </summary>
        Task<bool> LoadFactoryDefaultConfigAsync();
        Task<bool> LockAsync();
        Task<bool> MomentaryUnlockAsync();
        Task<bool> RebootAsync();
        Task<bool> ReflashAsync();
        Task<bool> ResetDatabaseAsync(bool isManaged);
        Task<bool> ResetEventsAsync();
        Task<bool> RevertToScheduleAsync();
        Task<bool> SetTimeAsync();
        Task<bool> ToggleBuzzerAsync();
        Task TogglePointAsync(InputOutput ioPoint);
        Task<bool> UnlockAsync();
        Task<bool> WaitForRebootAsync();

        /// <summary>
        /// Despite the Async suffix these are events, not methods, so subscribers attach handlers
        /// with += and do not await them.
        /// </summary>
        public event AddDeviceEventHandler AddDeviceAsync;
        public event ClearDeviceListEventHandler ClearDeviceListAsync;
        public event UpdateDeviceEventHandler UpdateDeviceAsync;
        public event DeleteDeviceEventHandler DeleteDeviceAsync;
        public event StatusTextEventHandler StatusUpdateAsync;
    }
}
