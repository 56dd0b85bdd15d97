using Connect.Models.REST.RequestContracts.Models;
using Connect.Models;
using Connect.Models.Entities;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.EventHandlers;
using Connect.Models.REST;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using Connect.Models.TCP;

namespace Connect.Comms.Interfaces;
/// <summary>
/// An interface for starting or stopping the scanning service and accessing queues used for communicating
/// between the main thread and scanning threads started by the <see cref="ConnectionManager"/>.
/// </summary>
public interface IConnectionManager
{

    /// <summary>
    /// Perform initial setup of required objects. Will not initialize <see cref="DeviceModels.WiegandFormatList"/> unless setObjects is true.
    /// </summary>
    /// <param name="setObjects">Reads objects from the data file if true</param>
    void Init(bool setObjects);

    /// <summary>
    /// IDeviceRestClient declares an event with the same name and handler type.
    /// </summary>
    event StatusTextEventHandler StatusUpdateAsync;

    /// <summary>
    /// Unlike StatusUpdateAsync, this event has no counterpart on IDeviceRestClient.
    /// </summary>
    event UpdateDeviceEventHandler UpdateDeviceAsync;

    /// <summary>
    /// One bool covers the whole list of points, so a false result does not say which point in the
    /// batch was affected.
    /// </summary>
    Task<bool> AddPointsAsync(List<IBasePoint> points, Gizmo gizmo);

    /// <summary>
    /// Takes a single schedule, unlike the list-based Add methods around it.
    /// </summary>
    Task<bool> AddScheduleAsync(Schedule sched, Gizmo gizmo);

    /// <summary>
    /// As with AddPointsAsync, a single bool covers the whole list of formats, so a partial outcome
    /// cannot be told apart from a full one.
    /// </summary>
    Task<bool> AddWiegandFormatsAsync(List<WiegandFormatPointRecord> formats, Gizmo gizmo);

    /// <summary>
    /// The record type is the Models.Enums RecordTypes value. IDeviceRestClient.ClearRecordsAsync
    /// has the same shape.
    /// </summary>
    Task<bool> ClearRecordsAsync(Models.Enums.RecordTypes records, Gizmo gizmo);

    /// <summary>
    /// Unlike most members of this interface, this takes a Device rather than a Gizmo.
    /// </summary>
    Task<bool> DiscoverDeviceAsync(Device device);

    /// <summary>
    /// This overload takes the command as a plain string. The overload below takes an
    /// EndpointDescriptor, the type that GetRESTCommand returns.
    /// </summary>
    Task<RESTResponse> GenericRESTCallAsync(string command, string body, Gizmo gizmo);

    /// <summary>
    /// Accepts a descriptor such as one from GetRESTCommand or GetRESTCommands. IDeviceRestClient
    /// exposes only this form of the generic REST call.
    /// </summary>
    Task<RESTResponse> GenericRESTCallAsync(EndpointDescriptor command, string body, Gizmo gizmo);

    /// <summary>
    /// Unlike the REST overloads, the TCP call declares a nullable result, so callers must handle
    /// null before reading the response.
    /// </summary>
    Task<CommandResponse?> GenericTCPCallAsync(EndpointDescriptor command, string body, Gizmo gizmo);

    /// <summary>
    /// Gets the current card format from a device
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>String representation of the card format or null</returns>
    Task<string> GetCardFormatAsync(Gizmo gizmo);

    /// <summary>
    /// Gets a list of certificates available for installation.
    /// </summary>
    /// <returns>A list of certificates.</returns>
    Task<CertificateList> GetCertificateFilesAsync();

    /// <summary>
    /// Gets the device ID from a device or dnsName.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>The device ID</returns>
    Task<string> GetDeviceIdAsync(Gizmo gizmo);

    /// <summary>
    /// Gets events from the device with the given event ids.
    /// </summary>
    /// <remarks>
    /// Event ids that aren't present in REST may be obtained over TCP.
    /// </remarks>
    /// <param name="eventIds">The IDs of events to be obtained</param>
    /// <param name="gizmo">The device to connect to</param>
    /// <returns>A list of events from TCP or REST commands</returns>
    Task<List<DeviceEvent>> GetEventsAsync(List<int> eventIds, bool useRestEndpoint, Gizmo gizmo);

    /// <summary>
    /// Gets information about the event queue.
    /// TCP is always assumed to be up or this will return null.
    /// </summary>
    /// <param name="gizmo">The device to connect to</param>
    /// <returns>An EventQueueInfo object from TCP or REST commands</returns>
    Task<EventQueueInfo?> GetEventQueueInfoAsync(bool useRestEndpoint, Gizmo gizmo);

    /// <summary>
    /// Gets a file from the registration server asynchronously.
    /// </summary>
    /// <param name="filename">Name of the file to be obtained</param>
    /// <returns>A byte array containing the file contents if the file exists otherwise an empty byte array.</returns>
    Task<byte[]> GetFileFromRegistrationAsync(string filename, string url, bool isFirmware);

    /// <summary>
    /// Retrieves firmware files from internal or external sources
    /// </summary>
    /// <returns>A list of <see cref="FirmwareFile"/> objects or null if no firmwares are found.</returns>
    Task<FirmwareList> GetFirmwareFilesAsync();

    /// <summary>
    /// Gets the firmware version from the device
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>The firmware version</returns>
    Task<string> GetFirmwareVersionAsync(Gizmo gizmo);

    /// <summary>
    /// Gets data regarding the devices inputs and outputs from the device's web response
    /// </summary>
    /// <param name="ioPoints">A dictionary of input and output types as keys with <see cref="int"/> as values representing the number of IO points on a device</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>An object of <see cref="InputOutputList"/></returns>
    Task<InputOutputList> GetInputOutputListAsync(Dictionary<InputType, int> ioPoints, Gizmo gizmo);

    /// <summary>
    /// Gets the content of a cert file
    /// </summary>
    /// <param name="filename">Name of the file being retrieved</param>
    /// <returns>A byte array of the file size or null on failure</returns>
    public CertificateFile? GetLocalCertificateFile(string filename);

    /// <summary>
    /// Gets the content of a firmware file
    /// </summary>
    /// <remarks>
    /// If no version is specified for a firmware, the latest version of the specified file is returned instead.
    /// </remarks>
    /// <param name="filename">Name of the file being retrieved</param>
    /// <param name="version">(Optional) The version of the firmware being fetched</param>
    /// <returns>A byte array of the file size or null on failure</returns>
    public FirmwareFile? GetLocalFirmwareFile(string filename, string version = "");

    /// <summary>
    /// Get MAC address from device over TCP
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>MAC Address or null on failure</returns>
    Task<CommandResponse> GetMACAddressAsync(Gizmo gizmo);

    /// <summary>
    /// Gets network interface card information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A <see cref="NetworkInformation"/> object or null if request failed or values are missing</returns>
    Task<NetworkInformation?> GetNetworkInfoAsync(Gizmo gizmo);

    /// <summary>
    /// Gets hosted config information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A <see cref="HostedConfig"/> object or null if request failed or values are missing</returns>
    Task<IHostedConfigParameters?> GetHostedConfigAsync(Gizmo gizmo);

    /// <summary>
    /// Gets device status information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A <see cref="DeviceStatus"/> object or null if request failed or some values are missing</returns>
    Task<IDeviceStatus?> GetDeviceStatusAsync(Gizmo gizmo);

    /// <summary>
    /// Gets point information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A <see cref="BasePoint"/> object or null if request failed or values are missing</returns>
    Task<IBasePoint?> GetPointAsync(int pointId, Gizmo gizmo);

    /// <summary>
    /// Retrieves a specified endpoint descriptor by its command key for a specified controller. Throws an exception
    /// if the endpoint can't be found
    /// </summary>
    /// <param name="isPlus">If the Plus commands should be used</param>
    /// <param name="commandKey">The command to use when calling the endpoint</param>
    /// <returns>A <see cref="EndpointDescriptor"/> object for the endpoint</returns>
    EndpointDescriptor GetRESTCommand(bool isPlus, string commandKey);

    /// <summary>
    /// Gets the list of REST Commands for the specified device. Throws an exception
    /// if the controller's endpoints can't be found
    /// </summary>
    /// <param name="isPlus">If the Plus commands should be used</param>
    /// <returns>A collection of <see cref="EndpointDescriptor"/> objects.</returns>
    ICollection<EndpointDescriptor> GetRESTCommands(bool isPlus);

    /// <summary>
    /// Unlike GetRESTCommands, this takes no isPlus flag. It returns the same descriptor type that
    /// GenericTCPCallAsync takes.
    /// </summary>
    ICollection<EndpointDescriptor> GetTCPCommands();

    /// <summary>
    /// Gets the current time from device over TCP
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>A datetime object or MinValue on failure</returns>
    Task<DateTime> GetTimeAsync(Gizmo gizmo);

    /// <summary>
    /// Hashes the given data using the default algorithm.
    /// </summary>
    /// <remarks>
    /// This should match what the device is expected to be computing when verifying the
    /// firmware.
    /// </remarks>
    /// <param name="data">The byte array containing the file data to be hashed.</param>
    /// <returns>The hex string representation of the hashed data.</returns>
    string HashFirmwareData(byte[] data);

    /// <summary>
    /// Send lock command to device over TCP
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True on success, otherwise false</returns>
    Task<bool> LockAsync(Gizmo gizmo);

    /// <summary>
    /// Sends an HTTP POST to the device to test authentication.
    /// </summary>
    /// <param name="login">A LoginData object containing the credentials to be used.</param>
    /// <returns>True on success, otherwise false</returns>
    Task<GarbeniaLoginContract?> LoginAsync(LoginData login);

    /// <summary>
    /// Send momentary unlock command to device over TCP
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True on success, otherwise false</returns>
    Task<bool> MomentaryUnlockAsync(Gizmo gizmo);

    /// <summary>
    /// Pings the specified IP address to check for connectivity.
    /// </summary>
    /// <param name="ipAddress">The IP address to ping.</param>
    /// <returns>True if the ping is successful; otherwise, false.</returns>
    Task<bool> PingDeviceAsync(string ipAddress);

    /// <summary>
    /// Attempts to reboot an Edge EC
    /// </summary>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> RebootAsync(Gizmo gizmo);

    /// <summary>
    /// Deletes device database
    /// </summary>
    /// <remarks>
    /// This also deletes the device ID from ./data/id.data
    /// </remarks>
    /// <returns>True if the device database has been reset, otherwise false</returns>
    Task<bool> ReflashAsync(Gizmo gizmo);

    /// <summary>
    /// Sends a reset certificate REST command to the Edge.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> RefreshCertAsync(Gizmo gizmo);

    /// <summary>
    /// Deletes device database
    /// </summary>
    /// <remarks>
    /// This also deletes the device ID from ./data/id.data
    /// </remarks>
    /// <returns>True if the device database has been reset, otherwise false</returns>
    Task<bool> ResetDatabaseAsync(bool isManaged, Gizmo gizmo);

    /// <summary>
    /// Sends a point engine reset REST command to the device.
    /// </summary>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> ResetPointEngineAsync(Gizmo gizmo);

    /// <summary>
    /// Sends a release lockdown REST command to the device.
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> RevertToScheduleAsync(Gizmo gizmo);

    /// <summary>
    /// Saves data to the assets\certs directory of Connect.
    /// </summary>
    /// <param name="file">The certificate file data to be saved.</param>
    void SaveCertificateToLocalFolder(CertificateFile file);

    /// <summary>
    /// Saves data to the assets\firmware directory of Connect.
    /// </summary>
    /// <param name="file">The firmware file data to be saved.</param>
    void SaveFirmwareToLocalFolder(FirmwareFile file);

    /// <summary>
    /// Send cert files to device
    /// </summary>
    /// <param name="certificate">The certificate file to send</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>Result of operation</returns>
    Task<bool> SendCertificateAsync(CertificateFile certificate, Gizmo gizmo);

    /// <summary>
    /// Sends the debug start command
    /// </summary>
    /// <param name="contract">Debug settings to send</param>
    /// <param name="gizmo">Device to connect to</param>
    Task<bool> SendStartDebuggingCommandAsync(SetControllerDebugContract contract, Gizmo gizmo);

    /// <summary>
    /// Send firmware from registration server to device.
    /// </summary>
    /// <remarks>
    /// Since these firmware(s) are always assumed to be compatible with each other,
    /// only the main firmware is checked for firmware confirm errors, if only a firmware image is sent.
    /// </remarks>
    /// <param name="firmware">A <see cref="FirmwareFile"/> object containing the root and alt firmware</param>
    /// <param name="gizmo"><see cref="Gizmo"/> object containing information about the device</param>
    /// <returns>A <see cref="SendFileResults"/> object containing results of the controller response</returns>
    Task<SendFileResults> SendFirmwareAsync(FirmwareFile firmware, Gizmo gizmo);

    /// <summary>
    /// Sets hosted config information
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if command succeeded, otherwise false</returns>
    Task<bool> SetHostedConfigAsync(HostedConfig config, Gizmo gizmo);

    /// <summary>
    /// Sets network information
    /// </summary>
    /// <param name="networkInformation">A <see cref="NetworkInformation"/> object containing network information</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if command succeeded, otherwise false</returns>
    Task<bool> SetNetworkInformation(NetworkInformation networkInformation, Gizmo gizmo);

    /// <summary>
    /// Sets the device's time
    /// </summary>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if successful, otherwise false</returns>
    Task<bool> SetTimeAsync(Gizmo gizmo);

    /// <summary>
    /// Only the new password is passed; the call carries no current password. The bool result
    /// follows the pattern of the other Set methods here.
    /// </summary>
    Task<bool> SetWebUserAsync(string newPassword, Gizmo gizmo);

    /// <summary>
    /// Toggles a device's input state
    /// </summary>
    /// <param name="ioPoint">The device to be toggled</param>
    /// <param name="gizmo">Device to connect to</param>
    /// <returns>True if successful, otherwise false</returns>
    Task<bool> ToggleInputAsync(InputOutput ioPoint, Gizmo gizmo);

    /// <summary>
    /// Sends an unlock REST command to the device.
    /// </summary>
    /// <returns>True if command was successful or otherwise false</returns>
    Task<bool> UnlockAsync(Gizmo gizmo);
}
