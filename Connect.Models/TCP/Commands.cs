/*
 * Catalog of device command codes as string constants, each tagged with a DescriptionAttribute
 * naming the operation. The description, not the field name, is the readable key: AssignDeviceId
 * is described as SetDeviceID and GO as ResetPointEngine, so lookups by description must use those
 * names. The fields carry no body, response or method attributes. An EndpointDescriptor built from
 * one of them through its FieldInfo constructor therefore gets NoBody, a CmdResponse reply and
 * PUT.
 */
using System.ComponentModel;
using Connect.Library.Attributes;

namespace Connect.Models.TCP;

public sealed class Commands
{
    // Commands //
    [Description("AddCard")]
    public const string AddCard = "ADC";

    [Description("AddMultipleCards")]
    public const string AddMultipleCards = "ACM";

    /// <summary>
    /// ConfirmRecordChange uses this code as its request command.
    /// </summary>
    [Description("AddRecord")]
    public const string AddRecord = "ADD";

    [Description("AddSchedule")]
    public const string AddSchedule = "ADS";

    [Description("SetDeviceID")]
    public const string AssignDeviceId = "ADI";

    [Description("ClearSchedules")]
    public const string ClearSchedule = "CLS";

    [Description("ClearTable")]
    public const string ClearTable = "CLR";

    [Description("CheckFirstLogin")]
    public const string CheckFirstLogin = "CFL";

    [Description("DeleteCard")]
    public const string DeleteCard = "DLC";

    [Description("DeleteRecord")]
    public const string DeleteRecord = "DEL";

    [Description("DeleteSchedule")]
    public const string DeleteSchedule = "DLS";

    [Description("EnableWebServer")]
    public const string EnableWebServer = "WEB";

    [Description("EventList")]
    public const string EventList = "EVL";

    [Description("EventRecordIndex")]
    public const string EventRecordIndex = "EVR";

    [Description("EventVerify")]
    public const string EventVerify = "EVV";

    [Description("FactoryReset")]
    public const string FactoryReset = "RST";

    /// <summary>
    /// Ignore marks this entry, and the FieldInfo constructor of EndpointDescriptor copies that
    /// into its Ignore flag.
    /// </summary>
    [Ignore]
    [Description("FunctionalTest")]
    public const string FunctionalTest = "FUNCTEST";

    /// <summary>
    /// The description "Version" differs from the field name.
    /// </summary>
    [Description("Version")]
    public const string GetDeviceVersion = "GDV";

    /// <summary>
    /// Not every code has three characters: MAXSIZ, FUNCTEST and SETDEVINFO are longer.
    /// </summary>
    [Description("GetMaxTableSize")]
    public const string GetMaxTableSize = "MAXSIZ";

    [Description("GetNICConfig")]
    public const string GetNetworkInformation = "GNI";

    /// <summary>
    /// Described as GetRecord but sent as "SEL".
    /// </summary>
    [Description("GetRecord")]
    public const string GetRecord = "SEL";

    [Description("GetPointStatus")]
    public const string GetPointStatus = "GPS";

    [Description("GetSupervisorAddress")]
    public const string GetSupervisorAddress = "SPA";

    [Description("GetTableSize")]
    public const string GetTableSize = "SIZ";

    [Description("GetTime")]
    public const string GetTime = "GTI";

    /// <summary>
    /// Described by the shorter name APBReset.
    /// </summary>
    [Description("APBReset")]
    public const string GlobalAntipassbackReset = "GAR";

    /// <summary>
    /// The code includes punctuation: "GO!".
    /// </summary>
    [Description("ResetPointEngine")]
    public const string GO = "GO!";

    [Description("Heartbeat")]
    public const string Heartbeat = "HBT";

    [Description("Loopback")]
    public const string Loopback = "LPB";

    [Description("PointOverride")]
    public const string PointOverride = "PTO";

    [Description("PointReset")]
    public const string PointReset = "PTR";

    [Description("Query")]
    public const string Query = "QRY";

    [Description("Reboot")]
    public const string Reboot = "RBT";

    [Description("Reflash")]
    public const string Reflash = "RFP";

    [Description("ResetDatabase")]
    public const string ResetDB = "RDB";

    [Description("SetDatabaseSignature")]
    public const string SetDatabaseSignature = "SSG";

    [Description("SetDeviceInfo")]
    public const string SetDevInfo = "SETDEVINFO";

    [Description("SetNetworkInformation")]
    public const string SetNetworkInformation = "SNI";

    [Description("SetTime")]
    public const string SetTime = "STI";

    [Description("SetWebUser")]
    public const string SetWebUser = "SWU";

    [Description("SimulatedTrigger")]
    public const string SimulatedTrigger = "SMT";

    [Description("SinglePointStatus")]
    public const string SinglePointStatus = "SPS";
}
