/*
 * Declares the REST-side contract for talking to a device. Every operation except Init and
 * LoginAsync takes the Gizmo it applies to and runs asynchronously, returning either a Task<bool>
 * for plain success or a typed result. Progress text goes out through the StatusUpdateAsync event.
 * RESTCommandList exposes a collection of the same EndpointDescriptor type that
 * GenericRESTCallAsync takes as its command.
 */
namespace RENLABEX.WebInterface.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using RENLABEX.EntityLayer;
    using RENLABEX.EntityLayer.Entities;
    using RENLABEX.EntityLayer.Enums;
    using RENLABEX.EntityLayer.EventHandlers;
    using RENLABEX.EntityLayer.Firmware;
    using RENLABEX.EntityLayer.REST;
    using RENLABEX.EntityLayer.REST.Interfaces;

    public interface IDeviceRestClient
    {
        event StatusTextEventHandler? StatusUpdateAsync;
        ICollection<EndpointDescriptor> RESTCommandList { get; }
        /// <summary>
        /// The queue is settable, so an implementation or caller may replace the whole queue rather
        /// than only enqueue DownloadFile items.
        /// </summary>
        System.Collections.Generic.Queue<DownloadFile> DownloadQueue { get; set; }
        void Init(bool setObjects);
        Task<bool> AddPointsAsync(System.Collections.Generic.List<IBasePoint> point, Gizmo gizmo);
        Task<bool> AddWiegandFormatsAsync(System.Collections.Generic.List<WiegandFormatPointRecord> formats, Gizmo gizmo);
        Task<bool> ClearRecordsAsync(RecordTypes records, Gizmo gizmo);
        Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo);
        Task<string> GetCardFormatAsync(Gizmo gizmo);
        Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints,
                                                                Gizmo gizmo);
        Task<string> GetDeviceIdAsync(Gizmo gizmo);
        Task<EventDataList> GetEventsAsync(List<int> eventIds, Gizmo gizmo);
        Task<string> GetFirmwareVersionAsync(Gizmo gizmo);
        /// <summary>
        /// Returns a Task like the other methods despite lacking the Async suffix, as does
        /// SetNetworkInformation, so both must be awaited.
        /// </summary>
        Task<NICConfig> GetNetworkInformation(Gizmo gizmo);
        Task<OutboundParameters32> GetHostedConfig32Async(Gizmo gizmo);
        Task<OutboundParametersPlus> GetHostedConfigPlusAsync(Gizmo gizmo);
        Task<IOutboundStatus> GetDeviceStatusAsync(Gizmo gizmo);
        Task<string> GetPointAsync(int pointId, Gizmo gizmo);
        Task<GetTimeContract> GetTimeAsync(Gizmo gizmo);
        Task<EventQueueInfo> GetEventQueueInfoAsync(Gizmo gizmo);
        /// <summary>
        /// This is the only device call without a Gizmo argument; everything it needs arrives in
        /// LoginData.
        /// </summary>
        Task<GarbeniaLoginContract> LoginAsync(LoginData login);
        Task<bool> RebootAsync(Gizmo gizmo);
        Task<bool> ResetDatabaseAsync(bool isManged, Gizmo gizmo);
        Task<bool> ResetPointEngineAsync(Gizmo gizmo);
        Task<bool> ReflashAsync(Gizmo gizmo);
        Task<bool> RefreshCertAsync(Gizmo gizmo);
        Task<bool> SetLockStatusAsync(LockState lockState, Gizmo gizmo);
        Task<bool> SetNetworkInformation(NICConfig networkInfo, Gizmo gizmo);
        Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo);
        Task<bool> SetTimeAsync(Gizmo gizmo);
        Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo);
        Task<bool> TogglePointAsync(InputOutput ioPoint, Gizmo gizmo);
        /// <summary>
        /// The argument order differs here: the Gizmo comes first, while every other method that
        /// takes one puts it last.
        /// </summary>
        Task<bool> SendFilesAsync(Gizmo gizmo, ConnectionType state);
        Task<bool> SendFilesToEIDC32Async(Gizmo gizmo);
    }
}
