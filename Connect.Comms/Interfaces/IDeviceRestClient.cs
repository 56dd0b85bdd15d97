using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.Firmware;
using Connect.Models.REST;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;

namespace Connect.Comms.Interfaces;
/// <summary>
/// Contains methods for sending RESTful commands to a controller
/// </summary>
public interface IDeviceRestClient
{
    /// <summary>
    /// Same event name and handler type as on IConnectionManager.
    /// </summary>
    public event StatusTextEventHandler StatusUpdateAsync;

    /// <summary>
    /// A collection of API endpoint descriptors.
    /// </summary>
    ICollection<EndpointDescriptor> RESTCommandList { get; }

    /// <summary>
    /// The queue has a setter, so the whole instance can be replaced rather than only enqueued
    /// into.
    /// </summary>
    Queue<DownloadFile> DownloadQueue { get; set; }

    /// <summary>
    /// Mirrors IConnectionManager.Init(bool setObjects).
    /// </summary>
    void Init(bool setObjects);

    Task<bool> AddPointsAsync(List<IBasePoint> point, Gizmo gizmo);

    Task<bool> AddWiegandFormatsAsync(List<WiegandFormatPointRecord> formats, Gizmo gizmo);

    /// <summary>
    /// Sends a Clear REST command for the given type to the given device.
    /// </summary>
    /// <param name="records">The type of records to clear</param>
    /// <param name="gizmo">The device to clear records on</param>
    /// <returns>True on success, otherwise false</returns>
    Task<bool> ClearRecordsAsync(Models.Enums.RecordTypes records, Gizmo gizmo);

    /// <summary>
    /// Only the EndpointDescriptor form exists here. The string-command overload is found on
    /// IConnectionManager alone.
    /// </summary>
    Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo);

    /// <summary>
    /// Gets the current card format from a device
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>String representation of the card format</returns>
    Task<string> GetCardFormatAsync(Gizmo gizmo);

    /// <summary>
    /// Gets data regarding the devices inputs and outputs from the device's web response
    /// </summary>
    /// <param name="ioPoints">A dictionary of input and output types as keys with <see cref="int"/> as values representing the number of IO points on a device</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>An object of <see cref="InputOutputList"/></returns>
    Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints, Gizmo gizmo);

    /// <summary>
    /// Gets the device ID from a device or dnsName
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>The device ID</returns>
    Task<string> GetDeviceIdAsync(Gizmo gizmo);

    /// <summary>
    /// Gets events from the controller
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A list of events</returns>
    Task<EventDataList> GetEventsAsync(List<int> eventIds, Gizmo gizmo);

    /// <summary>
    /// Gets the firmware version from a device or dnsName
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>The firmware version</returns>
    Task<string> GetFirmwareVersionAsync(Gizmo gizmo);

    /// <summary>
    /// Gets NIC configuration information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A NetworkInfo object with NIC configuration information or NULL on failure</returns>
    Task<NICConfig?> GetNetworkInformation(Gizmo gizmo);

    /// <summary>
    /// IConnectionManager exposes a single GetHostedConfigAsync that returns
    /// IHostedConfigParameters. Here the 32 and Plus forms are separate calls.
    /// </summary>
    Task<HostedConfigParameters32?> GetHostedConfig32Async(Gizmo gizmo);

    /// <summary>
    /// Counterpart of GetHostedConfig32Async with its own result type.
    /// </summary>
    Task<HostedConfigParametersPlus?> GetHostedConfigPlusAsync(Gizmo gizmo);

    Task<IDeviceStatus?> GetDeviceStatusAsync(Gizmo gizmo);

    /// <summary>
    /// Returns the point as a string or null, whereas IConnectionManager.GetPointAsync returns an
    /// IBasePoint or null.
    /// </summary>
    Task<string?> GetPointAsync(int pointId, Gizmo gizmo);

    /// <summary>
    /// May return null. IConnectionManager.GetTimeAsync instead documents MinValue on failure.
    /// </summary>
    Task<TimeContract?> GetTimeAsync(Gizmo gizmo);

    /// <summary>
    /// Gets event queue status information.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>Event queue information or NULL on failure</returns>
    Task<EventQueueInfo?> GetEventQueueInfoAsync(Gizmo gizmo);

    Task<GarbeniaLoginContract?> LoginAsync(LoginData login);

    Task<bool> RebootAsync(Gizmo gizmo);

    /// <summary>
    /// Sends a reset database REST command to the given device.
    /// </summary>
    /// <returns>True on success, otherwise false</returns>
    Task<bool> ResetDatabaseAsync(bool isManged, Gizmo gizmo);

    Task<bool> ResetPointEngineAsync(Gizmo gizmo);

    /// <summary>
    /// Reflashes a device
    /// </summary>
    /// <remarks>
    /// This is ususally to reset login credentials back to the default
    /// </remarks>
    /// <param name="gizmo">Device to be reflashed</param>
    /// <returns>True if device is successfully reflashed otherwise false.</returns>
    Task<bool> ReflashAsync(Gizmo gizmo);

    Task<bool> RefreshCertAsync(Gizmo gizmo);

    /// <summary>
    /// Sends a lock REST command to the device.
    /// </summary>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> SetLockStatusAsync(LockState lockState, Gizmo gizmo);

    /// <summary>
    /// Takes NICConfig, the type GetNetworkInformation returns here, while IConnectionManager takes
    /// NetworkInformation.
    /// </summary>
    Task<bool> SetNetworkInformation(NICConfig networkInfo, Gizmo gizmo);

    /// <summary>
    /// Sends hosted config REST command
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if command succeeded, otherwise false</returns>
    Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo);

    /// <summary>
    /// Sets the time on the device.
    /// </summary>
    /// <returns>True, if the device time was properly set, otherwise false.</returns>
    Task<bool> SetTimeAsync(Gizmo gizmo);

    Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo);

    Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract, Gizmo gizmo);

    /// <summary>
    /// Sends files to the device.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <param name="state">The connection type to use.</param>
    /// <returns>True if the files were sent, otherwise false.</returns>
    Task<bool> SendFilesAsync(Gizmo gizmo, ConnectionType state);

    /// <summary>
    /// Kept separate from SendFilesAsync and takes no ConnectionType.
    /// </summary>
    Task<bool> SendFilesToEIDC32Async(Gizmo gizmo);

    /// <summary>
    /// Enables a specified input or output point on the designated Edge device.
    /// </summary>
    /// <param name="ioPoint">A pointer to the I/O point to be enabled.</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if the I/O was properly toggled, otherwise false.</returns>
    Task<bool> TogglePointAsync(InputOutput ioPoint, Gizmo gizmo);
}
