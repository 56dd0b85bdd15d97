using System.Collections.Frozen;
using System.ComponentModel;
using System.Reflection;
using Connect.Library.Attributes;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.RequestContracts;
using Connect.Models.REST.RequestContracts.Models;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;

namespace Connect.Models.REST;

/// <summary>
/// Definitions for the command usable by the BadgePoint device
/// </summary>
public sealed class Commands
{
    #region Commands

    /// <summary>
    /// POST<br/>
    /// Add cards to the cardholder cache<br/>
    /// Only used after a call to clearCards<br/>
    /// Clear status list
    /// </summary>

    [Description("AddCards")]
    [POST]
    [Body(typeof(CardsContract))]
    [Response(typeof(CardsAddedResponse))]
    public const string AddCards = "addCards";

    /// <summary>
    /// POST<br/>
    /// Appends a database to the device. Errors if the database already exists.<br/>
    /// If modifying a database that already exists, set the DBClearOnAdd flag to 1.
    /// </summary>
    /// <remarks>
    /// Default DB Set, only valid on EIDC Only
    /// </remarks>
    [Description("AddDatabase")]
    [POST]
    [Plus]
    [Body(typeof(AddDatabaseContract))]
    [Response(typeof(CmdResponse))]
    public const string AddDatabase = "addDatabase";

    /// <summary>
    /// POST<br/>
    /// Create a holiday list<br/>
    /// Submit 0 entries as HolidayList to clear the holiday list
    /// </summary>
    [Description("AddHolidays")]
    [POST]
    [Body(typeof(HolidayListContract))]
    [Response(typeof(CmdResponse))]
    public const string AddHolidays = "addHolidays";

    /// <summary>
    /// POST<br/>
    /// Create points
    /// </summary>
    [Description("AddPoints")]
    [POST]
    [Body(typeof(PointListContract))]
    [Response(typeof(CmdResponse))]
    public const string AddPoints = "addPoints";

    /// <summary>
    /// POST<br/>
    /// Create Privileges
    /// </summary>
    [Description("AddPrivileges")]
    [POST]
    [Body(typeof(PrivilegeList))]
    [Response(typeof(CmdResponse))]
    public const string AddPrivileges = "addPrivileges";

    /// <summary>
    /// POST<br/>
    /// Create schedules
    /// </summary>
    [Description("AddSchedules")]
    [POST]
    [Body(typeof(ScheduleListContract))]
    [Response(typeof(CmdResponse))]
    public const string AddSchedules = "addSchedules";

    /// <summary>
    /// POST<br/>
    /// Configures a number of formats
    /// </summary>
    [Description("AddFormats")]
    [POST]
    [Body(typeof(AddWiegandFormatsContract))]
    [Response(typeof(CmdResponse))]
    public const string AddWiegandFormats = "addFormats";

    /// <summary>
    /// POST<br/>
    /// Clear all anti-passback area counts
    /// </summary>
    [Description("APBReset")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string APBReset = "apbReset";

    /// <summary>
    /// POST<br/>
    /// Clear the cached cardholder data
    /// </summary>
    [Description("ClearCards")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearCards = "clearCards";

    /// <summary>
    /// POST<br/>
    /// Clear holidays (callable from HID®)
    /// </summary>
    [Description("ClearHolidays")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearHolidays = "clearHolidays";

    /// <summary>
    /// POST<br/>
    /// Delete points
    /// </summary>
    [Description("ClearPoints")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearPoints = "clearPoints";

    /// <summary>
    /// POST<br/>
    /// Clear privileges
    /// </summary>
    [Description("ClearPrivileges")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearPrivileges = "clearPrivileges";

    /// <summary>
    /// POST<br/>
    /// Clear schedules
    /// </summary>
    [Description("ClearSchedules")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearSchedules = "clearSchedules";

    /// <summary>
    /// POST<br/>
    /// Clear all currently saved wiegand formats
    /// </summary>
    [Description("ClearFormats")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ClearWiegandFormats = "clearFormats";

    /// <summary>
    /// POST <br/>
    /// Get default configuration
    /// </summary>
    [Description("GetDefaultConfig")]
    [POST]
    [Body(typeof(CardFormatContract))]
    [Response(typeof(CmdResponse))]
    public const string DefaultConfiguration = "defaultconfig";

    /// <summary>
    /// POST<br/>
    /// Used by shell to tell the application to fetch cards<br/>
    /// PM Only
    /// </summary>
    [Description("DeleteCards")]
    [POST]
    [Body(typeof(CardsContract))]
    [Response(typeof(CmdResponse))]
    public const string DeleteCards = "deleteCards";

    /// <summary>
    /// POST<br/>
    /// Deletes the specified database. If database is DB0, it is cleared and default DB is set to 0xFFFF.
    /// </summary>
    /// <remarks>
    /// Database Delete, Plus only
    /// </remarks>
    [Description("DeleteDatabase")]
    [POST]
    [Plus]
    [Body(typeof(DatabaseNameContract))]
    [Response(typeof(CmdResponse))]
    public const string DeleteDatabase = "deleteDatabase";

    /// <summary>
    /// POST<br/>
    /// Deletes a holiday
    /// </summary>
    [Description("DeleteHolidays")]
    [POST]
    [Body(typeof(IndexList))]
    [Response(typeof(CmdResponse))]
    public const string DeleteHolidays = "deleteHolidays";

    /// <summary>
    /// POST<br/>
    /// Deletes a point using it's index
    /// </summary>
    [Description("DeletePoints")]
    [POST]
    [Body(typeof(IndexList))]
    [Response(typeof(CmdResponse))]
    public const string DeletePoints = "deletePoints";

    /// <summary>
    /// POST<br/>
    /// Deletes a privilege using it's index
    /// </summary>
    [Description("DeletePrivileges")]
    [POST]
    [Body(typeof(IndexList))]
    [Response(typeof(CmdResponse))]
    public const string DeletePrivileges = "deletePrivileges";

    /// <summary>
    /// POST. Deletes schedules by index, taking an IndexList body like the delete commands for
    /// holidays, points, privileges and formats.
    /// </summary>
    [Description("DeleteSchedules")]
    [POST]
    [Body(typeof(IndexList))]
    [Response(typeof(CmdResponse))]
    public const string DeleteSchedules = "deleteSchedules";

    /// <summary>
    /// POST<br/>
    /// Deletes one or more wiegand formats
    /// </summary>
    [Description("DeleteFormats")]
    [POST]
    [Body(typeof(IndexList))]
    [Response(typeof(CmdResponse))]
    public const string DeleteWiegandFormats = "deleteFormats";

    /// <summary>
    /// POST<br/>
    /// Use the point turn speed to reset the locks (ON/OFF mode only). Deadbolt Delay must be enabled
    /// </summary>
    [Description("LockStatus")]
    [POST]
    [Body(typeof(DoorLockStatusContract))]
    [Response(typeof(DoorLockStatusResponse))]
    public const string DoorLock = "door/lockStatus";

    /// <summary>
    /// POST<br/>
    /// Will attempt contacting the HID_Shell over the serial port 10 times
    /// </summary>
    /// <remarks>
    /// Command sent from device to application and not device to shell
    /// </remarks>
    [Description("Download")]
    [POST]
    [Ignore]
    [NoBody]
    [Response(typeof(DownloadResponse))]
    public const string Download = "download";

    /// <summary>
    /// POST<br/>
    /// Sets the next event buffering command to write<br/>
    /// Events are buffered in the order the command arrives
    /// </summary>
    [Description("EnableEvents")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string EnableBufferedEvents = "enableEvents";

    /// <summary>
    /// POST<br/>
    /// Used by the shell to alert the app that an event has been received.<br/>
    /// Does not get passed to the HID_Shell.
    /// </summary>
    [Description("EventAck")]
    [POST]
    [Ignore]
    [Body(typeof(EventIdList))]
    [Response(typeof(CmdResponse))]
    public const string EventAck = "eventAck";

    /// <summary>
    /// POST, Plus only. Sends the firmware download encryption information as the body and gets
    /// back a plain CmdResponse. Marked Ignore, like Download and EventAck.
    /// </summary>
    [Description("FWDLEncryptionData")]
    [POST]
    [Ignore]
    [Plus]
    [Body(typeof(FirmwareDownloadEncryptionInformation))]
    [Response(typeof(CmdResponse))]
    public const string FWDLEncryptionData = "fwdlEncData";

    /// <summary>
    /// POST, Plus only, with no body and a plain CmdResponse. Marked Ignore, like Download and
    /// EventAck.
    /// </summary>
    [Description("GenerateCert")]
    [POST]
    [Ignore]
    [Plus]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string GenerateCert = "genCert";

    /// <summary>
    /// GET<br/>
    /// Get the current Wiegand card format
    /// </summary>
    [Description("GetCardFormat")]
    [GET]
    [NoBody]
    [Response(typeof(CardFormatResponse))]
    public const string GetCardFormat = "getCardFormat";

    /// <summary>
    /// POST<br/>
    /// Queries the device for a range of cardholder ids, returns the cardholders<br/>
    /// Up to 1000 can be returned at a time
    /// </summary>
    [Description("GetCardHolders")]
    [POST]
    [Body(typeof(GetCardsContract))]
    [Response(typeof(GetCardsResponse))]
    public const string GetCardHolders = "getCards";

    /// <summary>
    /// GET<br/>
    /// Gets the certificate server details Invalid input results in a bad request
    /// </summary>
    [Description("GetCertServerDetails")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(CertServerResponse))]
    public const string GetCertServerDetails = "getCertServDetails";

    /// <summary>
    /// POST<br/>
    /// Gets the RSA certificate for the current device certificate.
    /// </summary>
    [Description("GetCertSignature")]
    [POST]
    [Plus]
    [Body(typeof(CertificateIndex))]
    [Response(typeof(CertificateSignatureResponse))]
    public const string GetCertSignature = "getCertSignature";

    /// <summary>
    /// GET<br/>
    /// Gets the current configuration key
    /// </summary>
    [Description("GetConfigKey")]
    [GET]
    [NoBody]
    [Response(typeof(ConfigurationKeyResponse))]
    public const string GetConfigKey = "getConfigKey";

    /// <summary>
    /// GET <br/>
    /// Gets the controller debug information.<br/>
    /// This includes which controller is now being utilized. Has undocumented output.
    /// </summary>
    [Description("GetControllerDebug")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(ControllerDebugResponse))]
    public const string GetControllerDebug = "getControllerDebug";

    /// <summary>
    /// POST<br/>
    /// Gets a list of dbs based on the db number being requested.<br/>
    /// DBIndeces are passed in as the body of this request in the form of [1,2,3].<br/>
    /// They are returned in the following format<br/>
    /// </summary>
    /// <remarks>
    /// Database Query, by DB index in body of request, Plus only
    /// </remarks>
    [Description("GetDatabase")]
    [POST]
    [Plus]
    [Body(typeof(DatabaseNameContract))]
    [Response(typeof(DatabaseResponse))]
    public const string GetDatabase = "getDatabase";

    /// <summary>
    /// GET<br/>
    /// Queries the device for its device id
    /// </summary>
    [Description("GetDeviceID")]
    [GET]
    [NoBody]
    [Response(typeof(DeviceIdResponse))]
    public const string GetDeviceID = "getDeviceID";

    /// <summary>
    /// GET<br/>
    /// Gets the event queue info from the device
    /// </summary>
    [Description("GetEventQueueInfo")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(EventQueueInfoResponse))]
    public const string GetEventQueueInfo = "getEventQueueInfo";

    /// <summary>
    /// POST<br/>
    /// Queries the device for a range of holidays<br/>
    /// Returns the list in a similar fashion to the cardholder data<br/>
    /// 250 is the maximum number of holidays requested at once<br/>
    /// Error checking that indeces greater than the maximum results in just
    /// returning the maximum number of holidays.
    /// </summary>
    [Description("GetHolidays")]
    [POST]
    [Body(typeof(GroupRequest))]
    [Response(typeof(HolidayListResponse))]
    public const string GetHolidays = "getHolidays";

    /// <summary>
    /// POST<br/>
    /// Query the device for the status of multiple pins
    /// </summary>

    [Description("MultiplePointStatus")]
    [POST]
    [Plus]
    [Body(typeof(PointIdList))]
    [Response(typeof(MultiplePointStatusResponse))]
    public const string GetMultiplePointStatus = "multiPointStatus";

    /// <summary>
    /// POST<br/>
    /// Gets the current network configuration
    /// </summary>
    [Description("GetNICConfig")]
    [POST]
    [Plus]
    [NoBody]
    [Response(typeof(NetworkInformationResponse))]
    public const string GetNetworkInformation = "getNicConfig";

    /// <summary>
    /// GET<br/>
    /// Gets the hosted mode parameters
    /// </summary>
    [Description("GetOutbound")]
    [GET]
    [EIDC32Only]
    [NoBody]
    [Response(typeof(HostedConfigResponse32))]
    public const string GetHostedConfig32 = "getOutbound";

    /// <summary>
    /// GET<br/>
    /// Gets the hosted mode parameters
    /// </summary>
    [Description("GetOutbound")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(HostedConfigResponsePlus))]
    public const string GetHostedConfigPlus = "getOutbound";

    /// <summary>
    /// GET<br/>
    /// Gets the device connection status
    /// </summary>
    [Description("GetOutboundStatus")]
    [GET]
    [EIDC32Only]
    [NoBody]
    [Response(typeof(DeviceStatusResponse32))]
    public const string GetDeviceStatus32 = "getOutboundStatus";
    /// <summary>
    /// GET<br/>
    /// Gets the device connection status
    /// </summary>
    [Description("GetOutboundStatus")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(DeviceStatusResponsePlus))]
    public const string GetDeviceStatusPlus = "getOutboundStatus";

    /// <summary>
    /// GET<br/>
    /// Gets the parser state from the device
    /// </summary>
    [Description("GetParserEnable")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(ParserEnableResponse))]
    public const string GetParserEnable = "getParseEnable";

    /// <summary>
    /// POST<br/>
    /// List points
    /// </summary>
    [Description("GetPoints")]
    [POST]
    [Body(typeof(IndexRangeQuery))]
    [Response(typeof(PointListResponse))]
    public const string GetPoints = "getPoints";

    /// <summary>
    /// POST<br/>
    /// Returns specific point statuses
    /// </summary>
    [Description("GetPointStatus")]
    [POST]
    [Body(typeof(PointIdList))]
    [Response(typeof(CmdResponse))]
    public const string GetPointStatus = "getPointStatus";

    /// <summary>
    /// POST<br/>
    /// List privileges
    /// </summary>
    [Description("GetPrivileges")]
    [POST]
    [Body(typeof(GroupRequest))]
    [Response(typeof(PrivilegeListResponse))]
    public const string GetPrivileges = "getPrivileges";

    /// <summary>
    /// GET<br/>
    /// Get's HID's provisioned certificate server.<br/>
    /// Invalid input returns a bad request response.
    /// </summary>
    [Description("GetProvServerDetails")]
    [GET]
    [Plus]
    [NoBody]
    [Response(typeof(ProvisioningServerResponse))]
    public const string GetProvServerDetails = "getProvServDetails";

    /// <summary>
    /// POST<br/>
    /// List schedule
    /// </summary>
    [Description("GetSchedules")]
    [POST]
    [Body(typeof(IndexRangeQuery))]
    [Response(typeof(ScheduleListResponse))]
    public const string GetSchedules = "getSchedules";

    /// <summary>
    /// POST<br/>
    /// Returns a specific point status
    /// </summary>
    [Description("SinglePointStatus")]
    [POST]
    [Body(typeof(SinglePoint))]
    [Response(typeof(PointStatusResponse))]
    public const string GetSinglePointStatus = "singlePointStatus";

    /// <summary>
    /// GET<br/>
    /// Gets the site key from the read only site key partition.<br/>
    /// Site key is an ASCII text string stored in the UTF-8 format.<br/>
    /// Device does not check that site code is in the ascii range.
    /// HTTP response is a 200 is encoded as UTF-8. The response is not utf-8
    /// enclosed in quotes, as utf-8 strings typically are.
    /// </summary>
    [Description("GetSiteKey")]
    [GET]
    [NoBody]
    [Response(typeof(SiteKeyResponse))]
    public const string GetSiteKey = "getSiteKey";

    /// <summary>
    /// GET<br/>
    /// Queries the device for the current time
    /// </summary>
    [Description("GetTime")]
    [GET]
    [NoBody]
    [Response(typeof(TimeResponse))]
    public const string GetTime = "getTime";

    /// <summary>
    /// GET<br/>
    /// Query the device for version information<br/>
    /// not sent when embedded ssl completes
    /// </summary>
    [Description("Version")]
    [GET]
    [NoBody]
    [Response(typeof(VersionResponse))]
    public const string GetVersionInfo = "version";

    /// <summary>
    /// POST<br/>
    /// Returns a number of formats starting at an index
    /// </summary>
    [Description("GetWiegandFormats")]
    [POST]
    [Body(typeof(IndexRangeQuery))]
    [Response(typeof(CredentialFormatsList))]
    public const string GetWiegandFormats = "getFormats";

    /// <summary>
    /// GET<br/>
    /// Send a heartbeat to let the device know the host is still waiting.<br/>
    /// This is used in long polling to prevent an http timeout<br/>
    /// or to ensure the shell is still present.
    /// </summary>
    [Description("Heartbeat")]
    [GET]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string Heartbeat = "heartbeat";

    /// <summary>
    /// POST<br/>
    /// Applies pin overrides
    /// </summary>
    [Description("PointOverride")]
    [POST]
    [Body(typeof(PointOverride))]
    [Response(typeof(CmdResponse))]
    public const string PointOverride = "pointOverride";

    /// <summary>
    /// POST<br/>
    /// Posts a cardholder to the device, used by PM and not the Indala Wave readers<br/>
    /// Only returns HTTP status code of 200
    /// </summary>
    [Description("Card")]
    [POST]
    [Body(typeof(PostCardContract))]
    [Response(typeof(CmdResponse))]
    public const string PostCard = "card";

    /// <summary>
    /// POST<br/>
    /// Power cycle the entire device
    /// </summary>
    [Description("Reboot")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string Reboot = "reboot";

    /// <summary>
    /// GET<br/>
    /// Force the device to perform a firmware reverification<br/>
    /// This is a debug only command - doesn't seem to ever actually work
    /// </summary>
    [Description("Reflash")]
    [GET]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string Reflash = "reflash";

    /// <summary>
    /// POST, Plus only. Takes the same NetCertificateContract body as RevokeCertificate, and only
    /// the route differs.
    /// </summary>
    [Description("RefreshCert")]
    [POST]
    [Plus]
    [Body(typeof(NetCertificateContract))]
    [Response(typeof(CmdResponse))]
    public const string RefreshCert = "refreshCert";

    /// <summary>
    /// POST<br/>
    /// Used by the shell when the app has requested 
    /// </summary>
    [Description("RequestEventData")]
    [POST]
    [Plus]
    [Body(typeof(EventIdList))]
    [Response(typeof(EventDataListResponse))]
    public const string RequestEventData = "requestEventData";

    /// <summary>
    /// POST<br/>
    /// Resets the given databases to the default settings
    /// </summary>
    [Description("ResetDatabase")]
    [POST]
    [Body(typeof(ResetDatabaseContract))]
    [Response(typeof(CmdResponse))]
    public const string ResetDatabase = "resetDB";

    /// <summary>
    /// POST<br/>
    /// Resets the piece of the event buffering, drops all un-ack'd events
    /// </summary>
    [Description("ResetEvents")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ResetBufferedEvents = "resetEvents";

    /// <summary>
    /// POST<br/>
    /// Reset current point engine diagnostic state
    /// </summary>
    [Description("ResetPointEngine")]
    [POST]
    [NoBody]
    [Response(typeof(CmdResponse))]
    public const string ResetPointEngine = "resetPointEngine";

    /// <summary>
    /// POST, Plus only. Same NetCertificateContract body as RefreshCert. The route is "revokeCert"
    /// while the field is RevokeCertificate, and GetHttpMethod resolves it under either spelling.
    /// </summary>
    [Description("RevokeCert")]
    [POST]
    [Plus]
    [Body(typeof(NetCertificateContract))]
    [Response(typeof(CmdResponse))]
    public const string RevokeCertificate = "revokeCert";

    /// <summary>
    /// POST<br/>
    /// Sets a custom wiegand bit format
    /// </summary>
    [Description("SetCardFormat")]
    [POST]
    [Body(typeof(CardFormatContract))]
    [Response(typeof(CmdResponse))]
    public const string SetCardFormat = "setCardformat";

    /// <summary>
    /// POST<br/>
    /// Sets the certificate server location, which is a string of letters no longer
    /// than 63 characters. Incorrect input results in a bad request.
    /// </summary>
    [Description("SetCertServerDetails")]
    [POST]
    [Plus]
    [Body(typeof(CertServerContract))]
    [Response(typeof(CmdResponse))]
    public const string SetCertServerDetails = "setCertServDetails";

    /// <summary>
    /// POST<br/>
    /// Sets the configuration key used to authenticate against the HID platform
    /// </summary>
    [Description("SetConfigKey")]
    [POST]
    [Body(typeof(ConfigurationKeyContract))]
    [Response(typeof(CmdResponse))]
    public const string SetConfigKey = "setConfigKey";

    /// <summary>
    /// POST<br/>
    /// Sets the controller debug information. Has undocumented output.
    /// </summary>
    [Description("SetControllerDebug")]
    [POST]
    [Plus]
    [Body(typeof(SetControllerDebugContract))]
    [Response(typeof(CmdResponse))]
    public const string SetControllerDebug = "setControllerDebug";

    /// <summary>
    /// POST<br/>
    /// Sets the devices id and restarts it.
    /// </summary>
    [Description("SetDeviceID")]
    [POST]
    [Body(typeof(DeviceIdContract))]
    [Response(typeof(CmdResponse))]
    public const string SetDeviceID = "setDeviceId";

    /// <summary>
    /// POST<br/>
    /// Sets the FTP user for firmware upgrades.<br/>
    /// FTP user can also be set via ssh command line.<br/>
    /// Invalid input results in a bad request.
    /// </summary>
    [Description("SetFTPUser")]
    [POST]
    [EIDC32Only]
    [Body(typeof(FTPUserContract))]
    [Response(typeof(CmdResponse))]
    public const string SetFTPUser = "setFTPUser";

    /// <summary>
    /// POST<br/>
    /// Sets the hosted mode
    /// </summary>
    [Description("SetHostedMode")]
    [POST]
    [EIDC32Only]
    [Body(typeof(HostedModeContract))]
    [Response(typeof(CmdResponse))]
    public const string SetHostedMode = "hostedMode";

    /// <summary>
    /// POST<br/>
    /// Sets the network configuration
    /// </summary>
    [Description("SetNetworkInformation")]
    [POST]
    [Plus]
    [Body(typeof(NICConfig))]
    [Response(typeof(CmdResponse))]
    public const string SetNetworkInformation = "setNicConfig";

    /// <summary>
    /// POST<br/>
    /// Sets the HostedModeParams
    /// </summary>
    [Description("HostedConfiguration")]
    [POST]
    [EIDC32Only]
    [Body(typeof(HostedConfigParameters32))]
    [Response(typeof(CmdResponse))]
    public const string SetHostedConfig = "setOutbound";

    /// <summary>
    /// POST<br/>
    /// Sets the HostedModeParams
    /// </summary>
    [Description("HostedConfiguration")]
    [POST]
    [Plus]
    [Body(typeof(HostedConfigParametersPlus))]
    [Response(typeof(CmdResponse))]
    public const string SetOutboundConnectionPlus = "setOutbound";

    /// <summary>
    /// POST<br/>
    /// Enable or disable the parser
    /// </summary>
    [Description("SetParserEnable")]
    [POST]
    [Plus]
    [Body(typeof(ParserEnableContract))]
    [Response(typeof(CmdResponse))]
    public const string SetParserEnable = "setParseEnable";

    /// <summary>
    /// POST<br/>
    /// Sets the Provisioning Certificate server URL.<br/>
    /// A get command returns the servers that are assigned for the unit<br/>
    /// A set command assigns a new server.<br/>
    /// A clear server is sent to revert to the default of physical<br/>
    /// certificate asset tag matching.
    /// </summary>
    [Description("SetProvServerDetails")]
    [POST]
    [Plus]
    [Body(typeof(ProvisioningServerContract))]
    [Response(typeof(CmdResponse))]
    public const string SetProvServerDetails = "setProvServDetails";

    /// <summary>
    /// POST<br/>
    /// Sets the site key from the read only site key partition.
    /// </summary>
    [Description("SetSiteKey")]
    [POST]
    [Body(typeof(SiteKeyContract))]
    [Response(typeof(CmdResponse))]
    public const string SetSiteKey = "setSiteKey";

    /// <summary>
    /// POST<br/>
    /// Updates the device time tracking
    /// </summary>
    [Description("SetTime")]
    [POST]
    [Body(typeof(TimeContract))]
    [Response(typeof(CmdResponse))]
    public const string SetTime = "setTime";

    /// <summary>
    /// POST<br/>
    /// Sets the users and passwords used for authenticating against the device
    /// </summary>
    [Description("SetWebUser")]
    [POST]
    [Body(typeof(SetWebUserContract))]
    [Response(typeof(CmdResponse))]
    public const string SetWebUser = "setWebUser";
    #endregion
    /// <summary>
    /// Returns "GET" or "POST" for a command. The command can be given either by its C# constant
    /// name (for example "GetTime") or by the route string it holds (for example "getTime"), and
    /// both comparisons ignore case. An empty string comes back when nothing matches and also when
    /// the matched field has neither verb attribute, so callers cannot tell those two cases apart.
    /// A null argument matches no field and likewise yields the empty string.
    /// </summary>
    public static string GetHttpMethod(string constantNameOrValue)
    {
        // Every public const in this class is a public static field, so this scan sees all the
        // commands. Matching uses only the field name and its value, never the Description text.
        // For example, "GetDefaultConfig" finds nothing, because the field is DefaultConfiguration
        // and its route is "defaultconfig". Three routes are shared by two fields each:
        // getOutbound, getOutboundStatus and setOutbound, each with an EIDC32Only and a Plus
        // variant. Reflection does not promise any order for GetFields, so FirstOrDefault may land
        // on either field of a pair. Each pair carries the same verb, so the result does not
        // change. A new field that reused a route with a different verb would make the answer
        // depend on field order. The scan and every GetValue call run again on each call, across
        // all fields.
        FieldInfo? field = typeof(Commands)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .FirstOrDefault(f =>
                f.Name.Equals(constantNameOrValue, StringComparison.OrdinalIgnoreCase) ||
                (f.GetValue(null)?.ToString() ?? "").Equals(constantNameOrValue, StringComparison.OrdinalIgnoreCase)
            );

        // No field name or route string matched the input, ignoring case.
        if (field == null)
        {
            // An empty string rather than null or an exception, the same result as a matched field
            // with no verb.
            return string.Empty;
        }

        // GET is tested before POST, so a field carrying both attributes would report GET.
        if (field.GetCustomAttribute<GETAttribute>() != null) return "GET";
        if (field.GetCustomAttribute<POSTAttribute>() != null) return "POST";

        // Reached only when a field matched but has no GET or POST attribute. Every command
        // declared above has one of the two.
        return string.Empty;
    }
}
