/*
 * Holds the library's user-facing text and fixed tokens. Localizable text comes from static
 * read-only properties. Each one calls GetString, which asks one shared ResourceManager for a key
 * under the calling thread's current UI culture and falls back to the key itself when nothing is
 * found. Nothing is cached, so changing the UI culture changes every later read. Protocol tokens,
 * culture codes, native language names and delimited log templates are compile-time constants.
 * GetStringFromName adds lookup of a property by its name through reflection, and
 * GetSupportedLanguages probes a fixed list of cultures for their own satellite resources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Connect.Library;

/// <summary>
/// Every member is static and the class keeps no instance state, so values are reached through the
/// type name. Members come in two kinds that behave differently. A const field is fixed at compile
/// time and copied into each assembly that references it, so changing one means rebuilding those
/// callers. A static property runs a resource lookup each time it is read.
/// </summary>
public class DisplayStrings
{
  #region Resource based strings
  /// <summary>
  /// This one manager is used by every lookup in the class. The base name has to match the manifest
  /// name of the neutral resources embedded in the assembly that contains UIStrings, because the
  /// satellite resources are found through the same name. If no neutral resources match,
  /// ResourceManager throws MissingManifestResourceException instead of returning null, so the ??
  /// fallback in GetString does not cover a wrong base name.
  /// </summary>
  private static readonly ResourceManager _resourceManager = new("Connect.Library.UIStrings", typeof(UIStrings).Assembly);
  /// <summary>
  /// These are the only cultures GetSupportedLanguages probes: German, Spanish, French, Italian and
  /// Ukrainian, five of the twenty Culture_ codes. Culture_English is not in the array, so English
  /// is never reported by that method. A new translation is listed only if its code is added here
  /// and its satellite resources define _LocalizedName. The array is built from constants, so its
  /// contents are fixed before any static member runs.
  /// </summary>
  private static readonly string[] _knownSupportedCultures = [
    Culture_German,
    Culture_Spanish,
    Culture_French,
    Culture_Italian,
    Culture_Ukrainian,
    ];

  #endregion

  #region OK Client strings
  /// <summary>
  /// These three keys are string literals, not nameof, so renaming the property leaves the key
  /// unchanged. With the nameof-based properties it is the other way round: renaming the property
  /// also renames the resource key. The resource files must then be renamed to match, or the new
  /// property name appears on screen through the fallback in GetString.
  /// </summary>
  public static string OB_RETRY_WAIT_SECONDS_DEFAULT => GetString("OB_RETRY_WAIT_SECONDS_DEFAULT");
  public static string OB_RETRY_WAIT_SECONDS_RANDOM => GetString("OB_RETRY_WAIT_SECONDS_RANDOM");
  public static string OB_RETRY_WAIT_SECONDS_INCREASING => GetString("OB_RETRY_WAIT_SECONDS_INCREASING");

  /// <summary>
  /// Each OB_SM_ name returns another property of this class, so every read still runs that
  /// property's own lookup. For example, OB_SM_CONNECTED yields whatever Connected resolves to in
  /// the current UI culture. Because both names are public static properties, GetStringFromName can
  /// resolve either spelling through reflection when no resource uses the alias as a key.
  /// </summary>
  public static string OB_SM_CONNECTED => Connected;
  public static string OB_SM_CONNECTING => Connecting;
  public static string OB_SM_CONNECTIONESTABLISHED => ConnectionEstablished;
  public static string OB_SM_DELAY_DISCONNECT => DelayDisconnect;
  public static string OB_SM_DISCONNECT => Disconnect;
  public static string OB_SM_DNSRESOLVE => DNSResolve;
  public static string OB_SM_DONE => Done;
  public static string OB_SM_HAVEIP => HaveIPAddress;
  public static string OB_SM_RESOLVING_MAC => ResolvingMAC;
  public static string OB_SM_SEND_CONNECTED_MSG => SendConnectedMessage;
  public static string OB_SM_SOCKET_OBTAINED => SocketObtained;
  public static string OB_SM_START => Start;
  public static string OB_SM_START_SSL => StartSSL;
  /// <summary>
  /// Unknown is the const "UNKNOWN", not a resource lookup. This label and OB_TARGET_UNKNOWN
  /// therefore stay the same in every UI culture, while the neighbouring state labels are
  /// translated.
  /// </summary>
  public static string OB_SM_UNKNOWN => Unknown;

  public static string OB_TARGET_UNKNOWN => Unknown;
  public static string OB_TARGET_INITIALIZE => Initialize;
  /// <summary>
  /// Each server kind follows the same three-step naming: Init, Connecting and Connected map onto
  /// the CUS_, GARBENIA_ and PS_ properties. Those properties use their own names as resource keys,
  /// so the OB_TARGET_ names never appear as keys themselves.
  /// </summary>
  public static string OB_TARGET_CERT_UPDATE_SERVER_CONNECTED => CUS_Connected;
  public static string OB_TARGET_CERT_UPDATE_SERVER_CONNECTING => CUS_Connecting;
  public static string OB_TARGET_CERT_UPDATE_SERVER_INIT => CUS_Init;

  /// <summary>
  /// The IA_ aliases map to the GARBENIA_ properties. No lookup uses a key containing IA, so
  /// translators supply text under the GARBENIA_ names.
  /// </summary>
  public static string OB_TARGET_IA_CONNECTED => GARBENIA_Connected;
  public static string OB_TARGET_IA_CONNECTING => GARBENIA_Connecting;
  public static string OB_TARGET_IA_INIT => GARBENIA_Init;

  public static string OB_TARGET_PROVISIONING_SERVER_CONNECTED => PS_Connected;
  public static string OB_TARGET_PROVISIONING_SERVER_CONNECTING => PS_Connecting;
  public static string OB_TARGET_PROVISIONING_SERVER_INIT => PS_Init;
  #endregion

  #region Shared Enumerations
  /// <summary>
  /// Action identifiers are fixed camel-case tokens that never go through the resource manager.
  /// They stay identical in every UI culture and can be compared ordinally or used as switch case
  /// labels. Being const, their values are compiled into each caller.
  /// </summary>
  public const string Action_Buzz = "buzzer";
  public const string Action_Certificate = "certificate";
  public const string Action_DeviceStatus = "deviceStatus";
  public const string Action_Diagnostics = "diagnostics";
  public const string Action_Discover = "discover";
  public const string Action_EditHostedConfig = "hostedConfig";
  public const string Action_EditNetwork = "editNetwork";
  public const string Action_Firmware = "firmware";
  public const string Action_Inputs = "inputs";
  public const string Action_Inspection = "inspection";
  public const string Action_Lock = "lock";
  public const string Action_MacAddress = "macAddress";
  public const string Action_MomentaryUnlock = "momentaryUnlock";
  public const string Action_Ping = "ping";
  public const string Action_Reader = "reader";
  public const string Action_Reboot = "reboot";
  public const string Action_ResetDatabase = "resetDatabase";
  public const string Action_ResetEvents = "resetEvents";
  public const string Action_Revert = "revert";
  public const string Action_SyncTime = "syncTime";
  public const string Action_Unlock = "unlock";
  public const string Action_ViewEvents = "viewEvents";
  public const string Action_WiegandFormats = "wiegandFormats";

  /// <summary>
  /// From here to the end of the region, the const members are untranslated literals for protocols,
  /// labels, colours and identifiers. A few localized properties, such as AboutMenuItem and the
  /// Details_ labels, are mixed in alphabetically and still call GetString on each read.
  /// </summary>
  public const string AccessService = "AccSvc";
  public const string AlarmService = "AlarmSvc";
  public const string Always = "Always";
  public const string ApplicationTitle = "GARBENIA Connect";
  public const string Authorization = "Authorization";
  /// <summary>
  /// PageTitle_About returns this property, so the About menu item and the About page title share
  /// this one resource entry.
  /// </summary>
  public static string AboutMenuItem => GetString(nameof(AboutMenuItem));

  public const string Badness = "BADNESS";
  public const string Black = "Black";

  public static string BackToDiscover => GetString(nameof(BackToDiscover));
  public static string BadDiscoveryData => GetString(nameof(BadDiscoveryData));
  public static string BadQuery => GetString(nameof(BadQuery));
  public static string BadPing => GetString(nameof(BadPing));
  public const string Blue = "Blue";
  public const string Brown = "Brown";
  public const string BUZ = "BUZ";

  /// <summary>
  /// A literal space, arrow and space are appended after the translated text, so translators supply
  /// only the words. If the resource value were "Changed to", the property would yield "Changed to
  /// → ", ready for the new value to be concatenated after it.
  /// </summary>
  public static string ChangedTo => GetString(nameof(ChangedTo)) + " → ";
  public const string CardIN = "CR-IN";

  public const string CardOUT = "CR-OUT";

  public const string Dagger = "†";
  public const string DATA = "DATA";

  public const string Database = "Database";
  public const string DatabaseAttributeFile = "attributes.cfg";
  public const string DebugColor = "#154f24";
  public const string Debug_End = "]- 🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C";
  public const string Debug_Start = "🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C -[";
  /// <summary>
  /// The HTTP method names are upper-case, as sent on the wire. GET, POST, PUT and DELETE are
  /// spread alphabetically through this region, not grouped together.
  /// </summary>
  public const string DELETE = "DELETE";

  /// <summary>
  /// The value begins with a space, so appending it directly to another string such as "Title"
  /// yields "Title DEV" without extra spacing logic.
  /// </summary>
  public const string DEV = " DEV";
  public static string DevMode => GetString(nameof(DevMode));
  public static string DevModeOff => GetString(nameof(DevModeOff));
  public static string DevModeOn => GetString(nameof(DevModeOn));
  public const string DiscoveryParameters = "discoveryParameters";
  /// <summary>
  /// These are two carriage-return/line-feed pairs, which leave one blank line between blocks of
  /// text whatever Environment.NewLine is on the running platform.
  /// </summary>
  public const string DoubleLineBreaks = "\r\n\r\n";
  public const string Downloads = "Downloads";
  /// <summary>
  /// The Details_ labels look up their own keys, so Details_PrimaryAddressSSL has its own
  /// translation. PrimaryAddressSSL, further down, is built by appending " SSL" to the
  /// PrimaryAddress text instead.
  /// </summary>
  public static string Details_PrimaryAddress => GetString(nameof(Details_PrimaryAddress));
  public static string Details_PrimaryAddressPort => GetString(nameof(Details_PrimaryAddressPort));
  public static string Details_PrimaryAddressSSL => GetString(nameof(Details_PrimaryAddressSSL));
  public static string Details_SecondaryAddress => GetString(nameof(Details_SecondaryAddress));
  public static string Details_SecondaryAddressPort => GetString(nameof(Details_SecondaryAddressPort));
  public static string Details_SecondaryAddressSSL => GetString(nameof(Details_SecondaryAddressSSL));
  public static string DetailedExceptionLogging => GetString(nameof(DetailedExceptionLogging));

  /// <summary>
  /// Device-type tokens are lower-case, while the matching host names are upper-case and end in
  /// ".lan". Host names compare case-insensitively in DNS, but these tokens are plain strings, so
  /// each comparison against them must choose its own case rule.
  /// </summary>
  public const string EIDC32_DeviceType = "eidc";
  public const string EIDC32_HostName = "EIDC32.lan";
  public const string EIDCPlus_DeviceType = "eidcplus";
  public const string EIDCPlus_HostName = "EIDCPLUS.lan";
  public const string EIDCPlus_Symbol = "EIDC+";
  /// <summary>
  /// This holds the word "Empty", not string.Empty. Inside this class the simple name Empty binds
  /// to this constant, so code here that needs an empty string must write string.Empty or "".
  /// </summary>
  public const string Empty = "Empty";
  public static string EnterDevPassword => GetString(nameof(EnterDevPassword));
  /// <summary>
  /// Firmware thresholds are strings, so they must be parsed before they can be ordered. Ordinal
  /// string comparison would put "9.9.9" after "10.0.0", because the character '9' sorts after '1'.
  /// </summary>
  public const string FirmwareVersion_DeviceStatus = "1.1.0";
  public const string FirmwareVersion_AddChunking = "9.9.9";
  public const string FirmwareVersion_EventsEndpoints = "1.1.0";
  public const string FirmwareVersion_Ignore = "99.99.99";
  /// <summary>
  /// This minimum has only two components. Parsed with System.Version, "2.223" leaves the build
  /// component undefined (-1), which makes it compare lower than "2.223.0". Comparisons against
  /// three-part versions should take that into account.
  /// </summary>
  public const string FirmwareVersion_Minimum_eIDC32 = "2.223";
  /// <summary>
  /// With System.Version ordering, "0.0.0" is at or below every other three-part version that
  /// parses.
  /// </summary>
  public const string FirmwareVersion_None = "0.0.0";
  public const string FirmwareVersion_MultipleInputs = "1.1.0";
  public const string GET = "GET";

  /// <summary>
  /// These are scheme names without "://", so building a URL needs that separator added.
  /// </summary>
  public const string HTTP = "http";
  public const string HTTPS = "https";

  /// <summary>
  /// These are three-letter codes. Unlike the localized IncludeRemembered and FindOnlyRemembered
  /// properties, they do not change with the UI culture.
  /// </summary>
  public const string IncludeRememberedDevices = "IRD";
  public const string IN1 = "IN1";
  public const string IN2 = "IN2";
  public const string IN3 = "IN3";
  public const string IN4 = "IN4";
  public const string IntelliMBad = "Intelli-M";
  public const string IntelliMGood = "intellim";

  public const string LED = "LED";
  /// <summary>
  /// Seven three-letter level codes. As constants they can be used directly in switch case labels
  /// and in ordinal comparisons.
  /// </summary>
  public const string LogLevel_Debug = "DBG";
  public const string LogLevel_Error = "ERR";
  public const string LogLevel_Fatal = "FTL";
  public const string LogLevel_Info = "INF";
  public const string LogLevel_Unknown = "UNK";
  public const string LogLevel_Verbose = "VRB";
  public const string LogLevel_Warning = "WRN";

  /// <summary>
  /// The same three-byte prefix appears in two spellings: upper-case hex pairs separated by
  /// hyphens, and the six hex digits alone. A caller matches whichever form its MAC text uses.
  /// Neither copy matches lower-case or colon-separated input unless the caller normalises it
  /// first.
  /// </summary>
  public const string MACAddressPrefix = "00-14-E4";
  public const string MACAddressPrefixShortened = "0014E4";
  public const string Maroon = "Maroon";

  // Base navigation URLs
  public const string NavigateWithIdentifier = "{0}?deviceIdentifier={1}"; // Relative path can be used.
  /// <summary>
  /// These are composite format strings for string.Format: {0} takes the route and, in the
  /// identifier forms, {1} takes the device identifier. For example,
  /// string.Format(NavigateShellWithIdentifier, "details", "A1") gives
  /// "//details?deviceIdentifier=A1". The identifier is inserted as given, not URL-encoded, so a
  /// value containing &amp; or = has to be escaped before it is passed in.
  /// </summary>
  public const string NavigateShell = "//{0}"; // Absolute root path.
  public const string NavigateShellWithIdentifier = "//{0}?deviceIdentifier={1}"; // Absolute root path.

  public const string Never = "Never";
  public const string NoContent = "No Content";
  public const string NoDevice = "No Device";

  /// <summary>
  /// OC3LED and OC4BUZ are separate constants that add a parenthesised note after OC3 and OC4; they
  /// are not built from those constants. Editing OC3 or OC4 does not change them.
  /// </summary>
  public const string OC1 = "OC1";
  public const string OC2 = "OC2";
  public const string OC3 = "OC3";
  public const string OC3LED = "OC3 (LED)";
  public const string OC4 = "OC4";
  public const string OC4BUZ = "OC4 (Ext BUZ)";
  public const string OnlyRememberedDevices = "ORD";
  public const string OSDP = "OSDP";
  public const string OUT1 = "OUT-1";
  public const string OUT2 = "OUT-2";

  /// <summary>
  /// Ping is capitalised while Action_Ping is "ping", so the two are not interchangeable in ordinal
  /// comparisons.
  /// </summary>
  public const string Ping = "Ping";
  public const string POST = "POST";

  /// <summary>
  /// The address is a fixed constant and is not localized. The link text shown to the user comes
  /// separately from the PrivacyPolicy property.
  /// </summary>
  public const string PrivacyPolicyUrl = "https://vendor.example/privacy-policy/";
  public const string PUT = "PUT";

  public const string Red = "Red";
  public const string REST = "REST";
  public const string RLY = "RLY";

  public const string Short = "short";
  public const string SSL = "SSL";
  public const string SSLQuestion = "SSL?";
  /// <summary>
  /// The status codes are stored as text, so they match a code already rendered as a string.
  /// Comparing them with a numeric status means converting one side first, for example
  /// ((int)status).ToString().
  /// </summary>
  public const string StatusCode_Unauthorized = "401";
  public const string StatusCode_ServerError = "500";
  /// <summary>
  /// Inside this class the simple name System binds to this constant before the System namespace. A
  /// fully qualified name such as System.String written in this class would fail to resolve. Code
  /// here has to rely on the using directives or write global::System.
  /// </summary>
  public const string System = "System";

  /// <summary>
  /// The Tab_ values double as resource keys: each of the eight is passed to GetString by the
  /// property of the same name (About, Current, Discover, Exit, List, Logout, Logs, Settings).
  /// Editing a Tab_ value therefore changes which resource entry that label reads. For example,
  /// About reads the key "About".
  /// </summary>
  public const string Tab_About = "About";
  public const string Tab_Current = "Current";
  public const string Tab_Discover = "Discover";
  public const string Tab_Exit = "Exit";
  public const string Tab_List = "List";
  public const string Tab_Logout = "Logout";
  public const string Tab_Logs = "Logs";
  public const string Tab_Settings = "Settings";
  public const string TCP = "TCP";
  public const string Time_DSTIgnore = "ignore";
  public const string Time_DSTObserved = "observe on";
  public const string Timeout = "timeout";
  public const string TPR = "TPR";
  public const string TMP = "TMP";

  /// <summary>
  /// Unknown is a const field, not a property. GetStringFromName("Unknown") with no resource of
  /// that key cannot reach this value through reflection and returns "Unknown" rather than
  /// "UNKNOWN".
  /// </summary>
  public const string Unknown = "UNKNOWN";
  public const string URL = "URL";

  public const string WarningColor = "#512BD4";
  public const string WebPages = "WebPages";
  public const string Wiegand = "Wiegand";
  #endregion

  #region Language Strings
  /// <summary>
  /// Each language name is written in that language's own script and stays the same in every UI
  /// culture. These constants are separate from the _LocalizedName values that
  /// GetSupportedLanguages reads from resource files, so matching one list against the other only
  /// works where the two texts agree exactly.
  /// </summary>
  public const string Arabic = "العربية";
  public const string ChineseSimplified = "简体中文";
  public const string Danish = "Dansk";
  public const string English = "English";
  public const string Finnish = "Suomi";
  public const string French = "Français";
  public const string German = "Deutsch";
  public const string Greek = "Ελληνικά";
  public const string Hindi = "हिन्दी";
  public const string Italian = "Italiano";
  public const string Japanese = "日本語";
  public const string Korean = "한국어";
  public const string Norwegian = "Norsk";
  public const string Polish = "Polski";
  public const string Portuguese = "Português";
  public const string Russian = "Русский";
  public const string Swedish = "Svenska";
  public const string Spanish = "Español";
  public const string Turkish = "Türkçe";
  public const string Ukrainian = "Українська";
  #endregion

  #region Culture Identifiers
  /// <summary>
  /// These are culture names in the form CultureInfo accepts. Most are two-letter neutral codes,
  /// while zh-Hans carries a script subtag. Only the German, Spanish, French, Italian and Ukrainian
  /// codes feed _knownSupportedCultures; the others are not probed by GetSupportedLanguages.
  /// </summary>
  public const string Culture_Arabic = "ar";
  public const string Culture_ChineseSimplified = "zh-Hans";
  public const string Culture_Danish = "da";
  public const string Culture_Finnish = "fi";
  public const string Culture_French = "fr";
  public const string Culture_English = "en";
  public const string Culture_German = "de";
  public const string Culture_Greek = "el";
  public const string Culture_Hindi = "hi";
  public const string Culture_Italian = "it";
  public const string Culture_Japanese = "ja";
  public const string Culture_Korean = "ko";
  public const string Culture_Norwegian = "no";
  public const string Culture_Polish = "pl";
  public const string Culture_Portuguese = "pt";
  public const string Culture_Russian = "ru";
  public const string Culture_Spanish = "es";
  public const string Culture_Swedish = "sv";
  public const string Culture_Turkish = "tr";
  public const string Culture_Ukrainian = "uk";
  #endregion

  #region Logging Strings
  /// <summary>
  /// Superscript digits 0 to 4 mark the parameter blocks. Each Param block puts the same digit
  /// before and after its placeholder, so the start and end of parameter n share one marker that no
  /// other block uses.
  /// </summary>
  public const string LogDelParam0 = "⁰";
  public const string LogDelParam1 = "¹";
  public const string LogDelParam2 = "²";
  public const string LogDelParam3 = "³";
  public const string LogDelParam4 = "⁴";

  /// <summary>
  /// Subscript digits 0 to 5 record how many parameter blocks a template carries. LogParamCount1
  /// goes with one Param block, and so on up to LogParamCount5 with five. Templates with a message
  /// but no parameters use LogParamCount0.
  /// </summary>
  public const string LogParamCount0 = "₀";
  public const string LogParamCount1 = "₁";
  public const string LogParamCount2 = "₂";
  public const string LogParamCount3 = "₃";
  public const string LogParamCount4 = "₄";
  public const string LogParamCount5 = "₅";

  /// <summary>
  /// There is one delimiter symbol per kind of part. In each block the same symbol appears on both
  /// sides of the placeholder. LogDelException also appears alone at the end of several exception
  /// templates, without a placeholder.
  /// </summary>
  public const string LogDelMethod = "ⓜ";
  public const string LogDelDevice = "🅳";
  public const string LogDelMessage = "🅼";
  public const string LogDelContent = "🅲";
  public const string LogDelException = "🅴";
  /// <summary>
  /// DeviceLogPrefix starts with the device delimiter followed by the exception delimiter, then
  /// further symbols. DeviceLog appends "|{Device}|{Message}", so its parts are separated by pipes
  /// instead of being wrapped in paired delimiters as in the other templates.
  /// </summary>
  public const string DeviceLogPrefix = LogDelDevice + LogDelException + "🆅🅸🅲🅴";
  public const string DeviceLog = DeviceLogPrefix + "|{Device}|{Message}";


  /// <summary>
  /// These block constants have no access modifier, so they are private; only the composed public
  /// templates leave the class. Each block wraps one named placeholder in its delimiter. Because
  /// every piece is const, the compiler folds each template into a single literal.
  /// </summary>
  const string CurrentMethodBlock = LogDelMethod + "{CurrentMethod}" + LogDelMethod;
  const string MessageBlock = LogDelMessage + "{Message}" + LogDelMessage;
  const string DeviceBlock = LogDelDevice + "{Device}" + LogDelDevice;
  const string ContentBlock = LogDelContent + "{Content}" + LogDelContent;
  const string ExceptionBlock = LogDelException + "{ex}" + LogDelException;
  const string Param0Block = LogDelParam0 + "{Param0}" + LogDelParam0;
  const string Param1Block = LogDelParam1 + "{Param1}" + LogDelParam1;
  const string Param2Block = LogDelParam2 + "{Param2}" + LogDelParam2;
  const string Param3Block = LogDelParam3 + "{Param3}" + LogDelParam3;
  const string Param4Block = LogDelParam4 + "{Param4}" + LogDelParam4;

  /// <summary>
  /// The placeholders are named in braces, with no positional {0} forms. Example: LogMessage
  /// expands to "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", and LogMethod alone is the method block followed
  /// by ₀.
  /// </summary>
  public const string LogMethod = CurrentMethodBlock + LogParamCount0;
  public const string LogMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock;
  /// <summary>
  /// In the non-exception ForDevice templates, DeviceBlock always comes last, after any message,
  /// content or parameter blocks. The device part therefore ends the rendered text in each of them.
  /// </summary>
  public const string LogMessageForDevice = CurrentMethodBlock + LogParamCount0 + MessageBlock + DeviceBlock;
  public const string LogMessageContent = CurrentMethodBlock + LogParamCount0 + MessageBlock + ContentBlock;
  public const string LogMessageContentForDevice = CurrentMethodBlock + LogParamCount0 + MessageBlock + ContentBlock + DeviceBlock;
  public const string LogMethodForDevice = CurrentMethodBlock + LogParamCount0 + DeviceBlock;

  /// <summary>
  /// The count digit is one-based while the parameter names are zero-based. For example,
  /// LogMethod2Params expands to "ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹". When a template is added
  /// or edited, the subscript must equal the number of superscript-delimited blocks that follow it.
  /// </summary>
  public const string LogMethod1Param = CurrentMethodBlock + LogParamCount1 + Param0Block;
  public const string LogMethod2Params = CurrentMethodBlock + LogParamCount2 + Param0Block + Param1Block;
  public const string LogMethod3Params = CurrentMethodBlock + LogParamCount3 + Param0Block + Param1Block + Param2Block;
  public const string LogMethod4Params = CurrentMethodBlock + LogParamCount4 + Param0Block + Param1Block + Param2Block + Param3Block;
  public const string LogMethod5Params = CurrentMethodBlock + LogParamCount5 + Param0Block + Param1Block + Param2Block + Param3Block + Param4Block;

  /// <summary>
  /// These mirror LogMethod1Param to LogMethod5Params with DeviceBlock appended. For example,
  /// LogMethod1ParamForDevice is "ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰🅳{Device}🅳".
  /// </summary>
  public const string LogMethod1ParamForDevice = CurrentMethodBlock + LogParamCount1 + Param0Block + DeviceBlock;
  public const string LogMethod2ParamsForDevice = CurrentMethodBlock + LogParamCount2 + Param0Block + Param1Block + DeviceBlock;
  public const string LogMethod3ParamsForDevice = CurrentMethodBlock + LogParamCount3 + Param0Block + Param1Block + Param2Block + DeviceBlock;
  public const string LogMethod4ParamsForDevice = CurrentMethodBlock + LogParamCount4 + Param0Block + Param1Block + Param2Block + Param3Block + DeviceBlock;
  public const string LogMethod5ParamsForDevice = CurrentMethodBlock + LogParamCount5 + Param0Block + Param1Block + Param2Block + Param3Block + Param4Block + DeviceBlock;


  /// <summary>
  /// The exception templates come in two shapes. LogException, LogExceptionContent,
  /// LogExceptionMessage and LogExceptionForDevice end with a lone LogDelException and have no {ex}
  /// placeholder. The Msg forms wrap {ex} in a full ExceptionBlock. Only LogExceptionMessage and
  /// LogExceptionMsgMessage carry a count marker (₀), and in the exception ForDevice forms the
  /// device block comes before the exception part.
  /// </summary>
  public const string LogException = CurrentMethodBlock + LogDelException;
  public const string LogExceptionContent = CurrentMethodBlock + ContentBlock + LogDelException;
  public const string LogExceptionMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock + LogDelException;
  public const string LogExceptionForDevice = CurrentMethodBlock + DeviceBlock + LogDelException;
  /// <summary>
  /// Example: LogExceptionMsg expands to "ⓜ{CurrentMethod}ⓜ🅴{ex}🅴", and LogExceptionMsgForDevice
  /// puts "🅳{Device}🅳" between the method block and the exception block.
  /// </summary>
  public const string LogExceptionMsg = CurrentMethodBlock + ExceptionBlock;
  public const string LogExceptionMsgForDevice = CurrentMethodBlock + DeviceBlock + ExceptionBlock;
  public const string LogExceptionMsgContent = CurrentMethodBlock + ContentBlock + ExceptionBlock;
  public const string LogExceptionMsgMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock + ExceptionBlock;

  #endregion

  /// <summary>
  /// The culture is CultureInfo.CurrentUICulture at the moment of the call, which belongs to the
  /// calling thread or async flow, so two threads can get different text for the same key.
  /// ResourceManager walks from that culture through its parents to the neutral resources. Only
  /// when no level has the key does it return null, and the ?? then returns the key itself, so a
  /// missing entry shows its key name instead of failing. A null key throws ArgumentNullException
  /// from ResourceManager.GetString.
  /// </summary>
  public static string GetString(string key)
  {
    // Example: with the UI culture set to fr-FR and no French entry for "Cancel", the neutral
    // value is returned. With no entry anywhere, the result is the text "Cancel".
    return _resourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;
  }

  /// <summary>
  /// Resolves a name that may be a resource key or the name of a public static property of this
  /// class. The resource lookup runs first. Only a result equal to the name, ignoring case, is
  /// treated as a miss and sends the lookup on to reflection, so a resource whose translation
  /// happens to equal its key also takes the property path. Constants are fields, not properties,
  /// so names such as Action_Ping never match there and come back unchanged.
  /// </summary>
  public static string GetStringFromName(string name)
  {
    var s = GetString(name);
    // OrdinalIgnoreCase treats "done" and "Done" as equal, so a resource value that differs from
    // its key only in letter case is handled as a miss too.
    if (!string.Equals(name, s, StringComparison.OrdinalIgnoreCase))
      return s;

    // Fallback for runtime-invented/dynamic names: look for a public static string property with that exact name.
    var prop = typeof(DisplayStrings).GetProperty(name, BindingFlags.Static | BindingFlags.Public);
    // GetProperty is case-sensitive here because BindingFlags.IgnoreCase is not set, so
    // "dhcpenabled" finds nothing. Example: if no resource has the key "DHCPEnabled", the property
    // of that name is found and its getter returns "DHCP " followed by the Enabled translation.
    if (prop is not null)
      return prop.GetValue(null)?.ToString() ?? string.Empty;

    // This is reached when no public static property has the name. s is then either the name
    // itself or a resource value equal to it apart from case.
    return s;
  }

  /// <summary>
  /// Lists translated language names by probing each culture in _knownSupportedCultures directly,
  /// whatever the current UI culture is. A culture contributes only if it has a resource set of its
  /// own that defines a non-empty _LocalizedName. A culture without satellite resources or without
  /// that entry is left out, and if none qualify the returned list is empty.
  /// </summary>
  public static List<string> GetSupportedLanguages()
  {
    var supported = new List<string>();

    foreach (var cultureName in _knownSupportedCultures)
    {
      // Only CultureNotFoundException is caught. Any other exception while loading or reading a
      // resource set leaves the loop and propagates to the caller, and the names gathered so far
      // are discarded.
      try
      {
        // GetCultureInfo returns a cached, read-only CultureInfo and throws
        // CultureNotFoundException for a name the runtime does not recognise. The catch turns that
        // into skipping the culture.
        var culture = CultureInfo.GetCultureInfo(cultureName);
        
        // Directly access the resource set without using CurrentUICulture
        var resourceSet = _resourceManager.GetResourceSet(culture, true, false);
        if (resourceSet != null)
        {
          // ResourceSet.GetString returns null when the key is absent. Null and empty names are
          // both dropped, so a translation file must define _LocalizedName to be listed.
          var localizedName = resourceSet.GetString("_LocalizedName") ?? string.Empty;
          if (!string.IsNullOrEmpty(localizedName))
          {
            supported.Add(localizedName);
          }
        }
      }
      catch (CultureNotFoundException)
      {
        // Culture not available on this system
      }
    }

    // Distinct removes repeated names, for example two resource files that carry the same
    // _LocalizedName text. It uses default string equality, which is ordinal and case-sensitive,
    // so names that differ only in case both remain.
    return supported.Distinct().ToList();
  }

  #region Strings
  /// <summary>
  /// Each property from here calls GetString on every read, so the value follows the UI culture at
  /// that moment and nothing is cached. Most pass nameof of themselves, which makes the property
  /// name the resource key. About instead passes Tab_About, whose value is also "About", so it
  /// reads the same key.
  /// </summary>
  public static string About => GetString(Tab_About);
  public static string AccessDenied_Condition => GetString(nameof(AccessDenied_Condition));
  public static string AccessDenied_InsuffPriv => GetString(nameof(AccessDenied_InsuffPriv));
  public static string AccessDenied_OutOfSched => GetString(nameof(AccessDenied_OutOfSched));
  public static string AccessDenied_PassbackViolation => GetString(nameof(AccessDenied_PassbackViolation));
  public static string AccessDenied_PriorityTrigger => GetString(nameof(AccessDenied_PriorityTrigger));
  public static string AccessEvent_DOTL => GetString(nameof(AccessEvent_DOTL));
  public static string AccessEvent_PassbackViolation => GetString(nameof(AccessEvent_PassbackViolation));
  public static string AccessGranted => GetString(nameof(AccessGranted));
  public static string AccessRestricted => GetString(nameof(AccessRestricted));
  public static string Active => GetString(nameof(Active));
  public static string ActiveOverride => GetString(nameof(ActiveOverride));
  public static string AddCard => GetString(nameof(AddCard));
  public static string AddCards => GetString(nameof(AddCards));
  public static string AddDatabase => GetString(nameof(AddDatabase));
  public static string AddedPoint => GetString(nameof(AddedPoint));
  public static string AddFormats => GetString(nameof(AddFormats));
  public static string AddHolidays => GetString(nameof(AddHolidays));
  public static string AddMultipleCards => GetString(nameof(AddMultipleCards));
  public static string AddPoints => GetString(nameof(AddPoints));
  public static string AddPrivileges => GetString(nameof(AddPrivileges));
  public static string AddRecord => GetString(nameof(AddRecord));
  public static string AddressBlockPlural => GetString(nameof(AddressBlockPlural));
  public static string AddressBlockSingle => GetString(nameof(AddressBlockSingle));
  public static string AddSchedule => GetString(nameof(AddSchedule));
  public static string AddSchedules => GetString(nameof(AddSchedules));
  public static string APBReset => GetString(nameof(APBReset));
  public static string Administrator => GetString(nameof(Administrator));
  public static string Alarm_Armed => GetString(nameof(Alarm_Armed));
  public static string Alarm_Disarmed => GetString(nameof(Alarm_Disarmed));
  public static string Alarm_InAlarm => GetString(nameof(Alarm_InAlarm));
  public static string Alarm_Restored => GetString(nameof(Alarm_Restored));
  public static string Alert => GetString(nameof(Alert));
  public static string AllRightsReserved => GetString(nameof(AllRightsReserved));
  public static string Arming_Armed => GetString(nameof(Arming_Armed));
  public static string Arming_Disarmed => GetString(nameof(Arming_Disarmed));
  public static string Arming_Failed_Cond => GetString(nameof(Arming_Failed_Cond));
  public static string Arming_Failed_Priv => GetString(nameof(Arming_Failed_Priv));
  public static string Arming_Failed_PrioTrig => GetString(nameof(Arming_Failed_PrioTrig));
  public static string Arming_Failed_Sched => GetString(nameof(Arming_Failed_Sched));
  public static string AttemptingConnection => GetString(nameof(AttemptingConnection));
  public static string Auth_CardExpired => GetString(nameof(Auth_CardExpired));
  public static string Auth_CardInactive => GetString(nameof(Auth_CardInactive));
  public static string Auth_CardOutdated => GetString(nameof(Auth_CardOutdated));
  public static string Auth_GroupNotDefined => GetString(nameof(Auth_GroupNotDefined));
  public static string Auth_PINMismatch => GetString(nameof(Auth_PINMismatch));
  public static string Auth_TooManyRetries => GetString(nameof(Auth_TooManyRetries));
  public static string Auth_UnknownCard => GetString(nameof(Auth_UnknownCard));
  public static string AvailableCertificates => GetString(nameof(AvailableCertificates));
  public static string AvailableFWVersion => GetString(nameof(AvailableFWVersion));

  public static string Back => GetString(nameof(Back));
  public static string BatteryLost => GetString(nameof(BatteryLost));
  public static string BatteryNormal => GetString(nameof(BatteryNormal));
  public static string BaudRate => GetString(nameof(BaudRate));

  public static string BeginDiscovery => GetString(nameof(BeginDiscovery));
  public static string BeginRediscovery => GetString(nameof(BeginRediscovery));
  public static string BinarySuccessful => GetString(nameof(BinarySuccessful));
  public static string Blank => GetString(nameof(Blank));
  public static string Body => GetString(nameof(Body));
  public static string BodyIsRequired => GetString(nameof(BodyIsRequired));
  public static string BodyIsInvalid => GetString(nameof(BodyIsInvalid));
  public static string BodyRequired => GetString(nameof(BodyRequired));
  public static string BodyTypeNoDefinedRequired => GetString(nameof(BodyTypeNoDefinedRequired));
  public static string BrowseFirmware => GetString(nameof(BrowseFirmware));
  public static string Build => GetString(nameof(Build));
  public static string BuildDate => GetString(nameof(BuildDate));
  public static string BulkSendOutbound => GetString(nameof(BulkSendOutbound));
  public static string BypassARPTable => GetString(nameof(BypassARPTable));
  public static string BypassCertServer => GetString(nameof(BypassCertServer));
  public static string BypassLogin => GetString(nameof(BypassLogin));
  public static string Cancel => GetString(nameof(Cancel));
  public static string Card => GetString(nameof(Card));
  public static string CardCode => GetString(nameof(CardCode));
  public static string Certificate => GetString(nameof(Certificate));
  public static string CertServerInfo => GetString(nameof(CertServerInfo));
  public static string CheckFirstLogin => GetString(nameof(CheckFirstLogin));
  public static string Checking => GetString(nameof(Checking));
  public static string CheckingIPAddress => GetString(nameof(CheckingIPAddress));
  public static string CheckInputsOutputs => GetString(nameof(CheckInputsOutputs));

  public static string ClearCards => GetString(nameof(ClearCards));
  public static string ClearFormats => GetString(nameof(ClearFormats));
  public static string ClearHolidays => GetString(nameof(ClearHolidays));
  public static string ClearPoints => GetString(nameof(ClearPoints));
  public static string ClearPrivileges => GetString(nameof(ClearPrivileges));
  public static string ClearRemembered => GetString(nameof(ClearRemembered));
  public static string ClearSchedules => GetString(nameof(ClearSchedules));
  public static string ClearTable => GetString(nameof(ClearTable));
  public static string CloudHosted => GetString(nameof(CloudHosted));
  public static string ClickToOverride => GetString(nameof(ClickToOverride));
  /// <summary>
  /// Punctuation is looked up like any other text, so each resource file decides the colon
  /// character and any spacing around it.
  /// </summary>
  public static string Colon => GetString(nameof(Colon));
  public static string CommandFailedWithStatusCodeForDevice => GetString(nameof(CommandFailedWithStatusCodeForDevice));
  public static string Commands => GetString(nameof(Commands));
  public static string Completed => GetString(nameof(Completed));
  public static string ConfigSent => GetString(nameof(ConfigSent));
  public static string ConfirmExit => GetString(nameof(ConfirmExit));
  public static string ConnectDiagDump => GetString(nameof(ConnectDiagDump));
  /// <summary>
  /// OB_SM_CONNECTED also returns this property, so editing this key's text changes both labels.
  /// </summary>
  public static string Connected => GetString(nameof(Connected));
  public static string Connecting => GetString(nameof(Connecting));
  public static string ConnectionEstablished => GetString(nameof(ConnectionEstablished));
  public static string ConnectionTimedOut => GetString(nameof(ConnectionTimedOut));
  public static string ContainsBinary => GetString(nameof(ContainsBinary));
  public static string ContainsDBUpdate => GetString(nameof(ContainsDBUpdate));
  public static string ContainsWebUpdate => GetString(nameof(ContainsWebUpdate));
  public static string CopyData => GetString(nameof(CopyData));
  public static string CopyFullLog => GetString(nameof(CopyFullLog));
  public static string Copyright => GetString(nameof(Copyright));
  /// <summary>
  /// Joins two lookups with one literal space. The second lookup reads the key AllRightsReserved,
  /// the same entry as the AllRightsReserved property. A language that needs a different word order
  /// or no space cannot get it by editing a single resource entry.
  /// </summary>
  public static string CopyrightAllRights => GetString(nameof(Copyright)) + " " + GetString(nameof(AllRightsReserved));
  public static string CopyrightNotAvailable => GetString(nameof(CopyrightNotAvailable));
  public static string CouldNotLoadHostedConfig => GetString(nameof(CouldNotLoadHostedConfig));
  /// <summary>
  /// Reads the key "Current" through Tab_Current, not through nameof.
  /// </summary>
  public static string Current => GetString(Tab_Current);
  public static string CurrentDevice => GetString(nameof(CurrentDevice));
  public static string CurrentTick => GetString(nameof(CurrentTick));
  public static string CustomerSiteId => GetString(nameof(CustomerSiteId));
  /// <summary>
  /// The OB_TARGET_CERT_UPDATE_SERVER_ aliases return these three CUS_ properties, so their text is
  /// edited here under the CUS_ keys.
  /// </summary>
  public static string CUS_Connected => GetString(nameof(CUS_Connected));
  public static string CUS_Connecting => GetString(nameof(CUS_Connecting));
  public static string CUS_Init => GetString(nameof(CUS_Init));
  public static string DataCopiedToClipboard => GetString(nameof(DataCopiedToClipboard));
  public static string DatabaseFile_32 => GetString(nameof(DatabaseFile_32));
  public static string DatabaseFile_Plus => GetString(nameof(DatabaseFile_Plus));
  public static string DC1PowerRestored => GetString(nameof(DC1PowerRestored));
  public static string DC1PowerTrouble => GetString(nameof(DC1PowerTrouble));
  public static string DC2PowerRestored => GetString(nameof(DC2PowerRestored));
  public static string DC2PowerTrouble => GetString(nameof(DC2PowerTrouble));

  public static string DelayDisconnect => GetString(nameof(DelayDisconnect));
  public static string DeleteCard => GetString(nameof(DeleteCard));
  public static string DeleteCards => GetString(nameof(DeleteCards));
  public static string DeleteDatabase => GetString(nameof(DeleteDatabase));
  public static string DeleteFormats => GetString(nameof(DeleteFormats));
  public static string DeleteHolidays => GetString(nameof(DeleteHolidays));
  public static string DeletePoints => GetString(nameof(DeletePoints));
  public static string DeletePrivileges => GetString(nameof(DeletePrivileges));
  public static string DeleteRecord => GetString(nameof(DeleteRecord));
  public static string DeleteSchedule => GetString(nameof(DeleteSchedule));
  public static string DeleteSchedules => GetString(nameof(DeleteSchedules));
  public static string Device => GetString(nameof(Device));
  public static string DeviceAlertAndResponding => GetString(nameof(DeviceAlertAndResponding));
  public static string DeviceAlertAndRespondingReflash => GetString(nameof(DeviceAlertAndRespondingReflash));
  public static string DeviceCommEstablished => GetString(nameof(DeviceCommEstablished));
  public static string DeviceCommLost => GetString(nameof(DeviceCommLost));
  public static string DeviceCommunication => GetString(nameof(DeviceCommunication));
  public static string DeviceCredentials => GetString(nameof(DeviceCredentials));
  public static string DeviceDidNotRespond => GetString(nameof(DeviceDidNotRespond));
  public static string DeviceID => GetString(nameof(DeviceID));
  public static string DeviceInformation => GetString(nameof(DeviceInformation));
  public static string DeviceInfo_Connection => GetString(nameof(DeviceInfo_Connection));
  public static string DeviceInspection => GetString(nameof(DeviceInspection));
  public static string DeviceList => GetString(nameof(DeviceList));
  public static string DeviceNotFound => GetString(nameof(DeviceNotFound));
  public static string DeviceNotFoundVerbose => GetString(nameof(DeviceNotFoundVerbose));
  public static string DevicePassword32 => GetString(nameof(DevicePassword32));
  public static string DevicePasswordPlus => GetString(nameof(DevicePasswordPlus));
  public static string Devices => GetString(nameof(Devices));
  public static string DeviceStartup => GetString(nameof(DeviceStartup));
  public static string DeviceStatus => GetString(nameof(DeviceStatus));
  public static string DeviceTime => GetString(nameof(DeviceTime));
  public static string DeviceStatusFailed => GetString(nameof(DeviceStatusFailed));
  public static string DevicesUnauthorized => GetString(nameof(DevicesUnauthorized));
  public static string DeviceUnauthorized => GetString(nameof(DeviceUnauthorized));
  public static string DeviceUserName => GetString(nameof(DeviceUserName));
  /// <summary>
  /// Puts the fixed, untranslated text "DHCP " in front of the Enabled translation instead of
  /// reading a key of its own. A resource entry named DHCPEnabled is not read by this property,
  /// though GetStringFromName would prefer such an entry over the property.
  /// </summary>
  public static string DHCPEnabled => "DHCP " + GetString(nameof(Enabled));
  public static string DHCPInfo => GetString(nameof(DHCPInfo));
  public static string Diagnostics => GetString(nameof(Diagnostics));
  public static string Disabled => GetString(nameof(Disabled));
  /// <summary>
  /// Reads key "Discover" through Tab_Discover. PageTitle_Discover passes nameof(Discover), which
  /// is the same text, so both read one entry.
  /// </summary>
  public static string Discover => GetString(Tab_Discover);
  public static string Disconnect => GetString(nameof(Disconnect));
  public static string DiscoverDevices => GetString(nameof(DiscoverDevices));
  public static string DiscoveredDevices => GetString(nameof(DiscoveredDevices));

  public static string Done => GetString(nameof(Done));
  public static string DoubleTap => GetString(nameof(DoubleTap));
  public static string Download => GetString(nameof(Download));
  public static string DownloadError => GetString(nameof(DownloadError));
  public static string DownloadingCertificate => GetString(nameof(DownloadingCertificate));
  public static string DownloadSuccess => GetString(nameof(DownloadSuccess));
  public static string DNSResolve => GetString(nameof(DNSResolve));
  public static string DNSServer => GetString(nameof(DNSServer));
  public static string DiscoveredNetworks => GetString(nameof(DiscoveredNetworks));
  public static string DiscoveryFailed => GetString(nameof(DiscoveryFailed));
  public static string DownloadingBinary => GetString(nameof(DownloadingBinary));
  public static string EditVLAN => GetString(nameof(EditVLAN));
  public static string EleAccess_Denied_Cond => GetString(nameof(EleAccess_Denied_Cond));
  public static string EleAccess_Denied_PrioTrig => GetString(nameof(EleAccess_Denied_PrioTrig));
  public static string EleAccess_Denied_Priv => GetString(nameof(EleAccess_Denied_Priv));
  public static string EleAccess_Denied_Sched => GetString(nameof(EleAccess_Denied_Sched));
  public static string EleAccess_Granted => GetString(nameof(EleAccess_Granted));
  public static string EleAccess_Restricted => GetString(nameof(EleAccess_Restricted));
  /// <summary>
  /// DHCPEnabled also reads this key, so its translation has to read naturally after the fixed word
  /// "DHCP".
  /// </summary>
  public static string Enabled => GetString(nameof(Enabled));
  public static string EnableEvents => GetString(nameof(EnableEvents));
  public static string EnableWebServer => GetString(nameof(EnableWebServer));
  public static string EndAddress => GetString(nameof(EndAddress));
  public static string Entries => GetString(nameof(Entries));
  public static string Entry => GetString(nameof(Entry));
  public static string Error => GetString(nameof(Error));
  public static string ErrorLoggingGarbenia => GetString(nameof(ErrorLoggingGarbenia));
  public static string Error_MissingJSONData => GetString(nameof(Error_MissingJSONData));
  public static string Errors => GetString(nameof(Errors));
  public static string EventAck => GetString(nameof(EventAck));
  public static string EventBufferOverflow => GetString(nameof(EventBufferOverflow));
  public static string EventList => GetString(nameof(EventList));
  public static string EventReceiver => GetString(nameof(EventReceiver));
  public static string EventRecordIndex => GetString(nameof(EventRecordIndex));
  public static string Events => GetString(nameof(Events));
  public static string EventsCurrent => GetString(nameof(EventsCurrent));
  public static string EventsPast => GetString(nameof(EventsPast));
  public static string EventsReset => GetString(nameof(EventsReset));
  public static string EventVerify => GetString(nameof(EventVerify));
  public static string Execute => GetString(nameof(Execute));
  /// <summary>
  /// Reads key "Exit" through Tab_Exit, as Logout, Logs, List and Settings read theirs through
  /// their Tab_ constants.
  /// </summary>
  public static string Exit => GetString(Tab_Exit);
  public static string ExitApplication => GetString(nameof(ExitApplication));
  public static string External => GetString(nameof(External));
  public static string ExternalBuzzer => GetString(nameof(ExternalBuzzer));
  public static string FactoryReset => GetString(nameof(FactoryReset));
  public static string FailedToAddDevice => GetString(nameof(FailedToAddDevice));
  public static string FailedToCopyData => GetString(nameof(FailedToCopyData));
  public static string FailedToCopyLogData => GetString(nameof(FailedToCopyLogData));
  public static string FailedToSendCertificate => GetString(nameof(FailedToSendCertificate));
  public static string FailedToSendConfig => GetString(nameof(FailedToSendConfig));
  public static string FailedToSendConfigMult => GetString(nameof(FailedToSendConfigMult));
  public static string FailedToSendFirmware => GetString(nameof(FailedToSendFirmware));
  /// <summary>
  /// False and True are display words. bool.Parse accepts only "True" and "False", ignoring case
  /// and surrounding white space, so translated values cannot be parsed back into a bool.
  /// </summary>
  public static string False => GetString(nameof(False));
  public static string FetchingInputStatuses => GetString(nameof(FetchingInputStatuses));
  public static string FetchingPriorEvents => GetString(nameof(FetchingPriorEvents));
  /// <summary>
  /// Inside this class the simple name File means this property. File APIs used here need
  /// global::System.IO.File, because System alone binds to the System constant.
  /// </summary>
  public static string File => GetString(nameof(File));
  public static string FileIsEmpty => GetString(nameof(FileIsEmpty));
  public static string FindMAC => GetString(nameof(FindMAC));
  public static string FindOnlyRemembered => GetString(nameof(FindOnlyRemembered));
  public static string Firmware => GetString(nameof(Firmware));
  public static string FirmwareCurrent => GetString(nameof(FirmwareCurrent));
  public static string FirmwareImage => GetString(nameof(FirmwareImage));
  public static string FirmwareMatchesCurrent => GetString(nameof(FirmwareMatchesCurrent));
  public static string FirmwareRequestFailed => GetString(nameof(FirmwareRequestFailed));
  public static string FoundMAC => GetString(nameof(FoundMAC));
  public static string FullLogging => GetString(nameof(FullLogging));
  public static string FunctionalTest => GetString(nameof(FunctionalTest));
  public static string FWDLEncryptionData => GetString(nameof(FWDLEncryptionData));
  public static string FWPickerTitle => GetString(nameof(FWPickerTitle));
  public static string FWVersion => GetString(nameof(FWVersion));

  public static string Gateway => GetString(nameof(Gateway));
  public static string GenerateCert => GetString(nameof(GenerateCert));
  public static string GetAllDeviceInfo => GetString(nameof(GetAllDeviceInfo));
  public static string GetCardHolders => GetString(nameof(GetCardHolders));
  public static string GetConfigKey => GetString(nameof(GetConfigKey));
  public static string GetCardFormat => GetString(nameof(GetCardFormat));
  public static string GetCertServerDetails => GetString(nameof(GetCertServerDetails));
  public static string GetCertSignature => GetString(nameof(GetCertSignature));
  public static string GetControllerDebug => GetString(nameof(GetControllerDebug));
  public static string GetDatabase => GetString(nameof(GetDatabase));
  public static string GetDefaultConfig => GetString(nameof(GetDefaultConfig));
  public static string GetDeviceID => GetString(nameof(GetDeviceID));
  public static string GetEventQueueInfo => GetString(nameof(GetEventQueueInfo));
  public static string GetHolidays => GetString(nameof(GetHolidays));
  public static string GetMaxTableSize => GetString(nameof(GetMaxTableSize));
  public static string GetNICConfig => GetString(nameof(GetNICConfig));
  public static string GetPointStatus => GetString(nameof(GetPointStatus));
  public static string GetSiteKey => GetString(nameof(GetSiteKey));
  public static string GetOutbound => GetString(nameof(GetOutbound));
  public static string GetOutboundStatus => GetString(nameof(GetOutboundStatus));
  public static string GetParserEnable => GetString(nameof(GetParserEnable));
  public static string GetPoints => GetString(nameof(GetPoints));
  public static string GetProvServerDetails => GetString(nameof(GetProvServerDetails));
  public static string GetPrivileges => GetString(nameof(GetPrivileges));
  public static string GetRecord => GetString(nameof(GetRecord));
  public static string GetSchedules => GetString(nameof(GetSchedules));
  public static string GetSupervisorAddress => GetString(nameof(GetSupervisorAddress));
  public static string GetTableSize => GetString(nameof(GetTableSize));
  public static string GetTime => GetString(nameof(GetTime));
  public static string GetWiegandFormats => GetString(nameof(GetWiegandFormats));

  public static string HaveHostIP => GetString(nameof(HaveHostIP));
  public static string Heartbeat => GetString(nameof(Heartbeat));
  public static string HaveIPAddress => GetString(nameof(HaveIPAddress));
  public static string HostConnected => GetString(nameof(HostConnected));
  public static string HostConnection_Failed => GetString(nameof(HostConnection_Failed));
  public static string HostConnection_Start => GetString(nameof(HostConnection_Start));
  public static string HostConnection_StartingSSL => GetString(nameof(HostConnection_StartingSSL));
  public static string HostDisconnected => GetString(nameof(HostDisconnected));
  public static string HostDNS => GetString(nameof(HostDNS));
  public static string HostedConfigFailed => GetString(nameof(HostedConfigFailed));
  public static string HostedConfigNotLoaded => GetString(nameof(HostedConfigNotLoaded));
  public static string HostedConfigSuccess => GetString(nameof(HostedConfigSuccess));
  public static string HostedConfiguration => GetString(nameof(HostedConfiguration));
  public static string HostIP => GetString(nameof(HostIP));
  public static string Hostname => GetString(nameof(Hostname));
  public static string HostPort => GetString(nameof(HostPort));
  public static string HumanResources => GetString(nameof(HumanResources));
  public static string Inactive => GetString(nameof(Inactive));
  public static string InactiveOverride => GetString(nameof(InactiveOverride));
  public static string IncludeRemembered => GetString(nameof(IncludeRemembered));
  public static string IndicatesActiveNetwork => GetString(nameof(IndicatesActiveNetwork));

  /// <summary>
  /// The OB_TARGET_IA_ aliases return these three properties.
  /// </summary>
  public static string GARBENIA_Connected => GetString(nameof(GARBENIA_Connected));
  public static string GARBENIA_Connecting => GetString(nameof(GARBENIA_Connecting));
  public static string GARBENIA_Init => GetString(nameof(GARBENIA_Init));
  public static string ZensaVexion => GetString(nameof(ZensaVexion));
  /// <summary>
  /// OB_TARGET_INITIALIZE returns this property.
  /// </summary>
  public static string Initialize => GetString(nameof(Initialize));
  public static string InputBypassed => GetString(nameof(InputBypassed));
  public static string InputRefreshFrequency => GetString(nameof(InputRefreshFrequency));
  public static string Inputs => GetString(nameof(Inputs));
  public static string InputsOutputs => GetString(nameof(InputsOutputs));
  public static string InputUnbypassed => GetString(nameof(InputUnbypassed));
  public static string InternalBuzzer => GetString(nameof(InternalBuzzer));
  public static string InternalBuzzerActive => GetString(nameof(InternalBuzzerActive));
  public static string InternalBuzzerInactive => GetString(nameof(InternalBuzzerInactive));
  public static string InternalTamper => GetString(nameof(InternalTamper));
  public static string InvalidCertificateFile => GetString(nameof(InvalidCertificateFile));
  public static string InvalidCredential => GetString(nameof(InvalidCredential));
  public static string InvalidDevicePassword => GetString(nameof(InvalidDevicePassword));
  public static string InvalidFirmwareFile => GetString(nameof(InvalidFirmwareFile));
  public static string InvalidFirmwareVersion => GetString(nameof(InvalidFirmwareVersion));
  public static string InvalidFirmwareVersionKind => GetString(nameof(InvalidFirmwareVersionKind));
  public static string InvalidIPRange => GetString(nameof(InvalidIPRange));
  public static string InvalidJSONForDefinedBodyType => GetString(nameof(InvalidJSONForDefinedBodyType));
  public static string InvalidJSONForDefinedResponseType => GetString(nameof(InvalidJSONForDefinedResponseType));
  public static string InvalidMACAddress => GetString(nameof(InvalidMACAddress));
  public static string InvalidPassword => GetString(nameof(InvalidPassword));
  public static string IOActive => GetString(nameof(IOActive));
  public static string IOActiveOverride => GetString(nameof(IOActiveOverride));
  public static string IOInactive => GetString(nameof(IOInactive));
  public static string IOInactiveOverride => GetString(nameof(IOInactiveOverride));
  public static string InvalidPathToGARBENIA => GetString(nameof(InvalidPathToGARBENIA));
  /// <summary>
  /// Inside this class the simple name IPAddress means this property rather than a network address
  /// type, so such a type has to be written with global:: qualification here.
  /// </summary>
  public static string IPAddress => GetString(nameof(IPAddress));
  public static string IPAddresses => GetString(nameof(IPAddresses));
  public static string IPOrHostInvalid => GetString(nameof(IPOrHostInvalid));
  public static string IsManaged => GetString(nameof(IsManaged));
  public static string Language => GetString(nameof(Language));
  public static string LatestFirmwareVersion => GetString(nameof(LatestFirmwareVersion));
  public static string LastCheckedDate => GetString(nameof(LastCheckedDate));
  public static string LastEventIDRetrieved => GetString(nameof(LastEventIDRetrieved));
  public static string Legend => GetString(nameof(Legend));
  /// <summary>
  /// Reads key "List" through Tab_List. The List&lt;string&gt; in GetSupportedLanguages still names
  /// the generic collection, because a name written with type arguments only considers generic
  /// members and skips this non-generic property.
  /// </summary>
  public static string List => GetString(Tab_List);
  public static string LoadFactoryDefaultConfig => GetString(nameof(LoadFactoryDefaultConfig));
  public static string LoadFirmware => GetString(nameof(LoadFirmware));
  public static string LoadingHostedConfig => GetString(nameof(LoadingHostedConfig));
  public static string LoadSavedConfig => GetString(nameof(LoadSavedConfig));
  public static string Lock => GetString(nameof(Lock));
  public static string LockDoor => GetString(nameof(LockDoor));
  public static string LockStatus => GetString(nameof(LockStatus));
  public static string LogCopiedToClipboard => GetString(nameof(LogCopiedToClipboard));
  public static string LogCopyInstruction => GetString(nameof(LogCopyInstruction));
  public static string LogEntries => GetString(nameof(LogEntries));
  public static string LogEntryCopiedToClipboard => GetString(nameof(LogEntryCopiedToClipboard));
  public static string Login => GetString(nameof(Login));
  public static string LoginError => GetString(nameof(LoginError));
  public static string LoginFailed_BadRole => GetString(nameof(LoginFailed_BadRole));
  public static string LoginFailed_NotAnIntegrator => GetString(nameof(LoginFailed_NotAnIntegrator));
  public static string Logout => GetString(Tab_Logout);
  public static string Logs => GetString(Tab_Logs);
  public static string Loopback => GetString(nameof(Loopback));
  public static string LowVoltage => GetString(nameof(LowVoltage));

  public static string MACAddress => GetString(nameof(MACAddress));
  public static string MachineTranslated => GetString(nameof(MachineTranslated));
  public static string MACUnknown => GetString(nameof(MACUnknown));
  public static string MACUnknownFlagged => GetString(nameof(MACUnknownFlagged));
  public static string Managed => GetString(nameof(Managed));
  public static string ManagedStatusFailed => GetString(nameof(ManagedStatusFailed));
  public static string MaxRetryInterval => GetString(nameof(MaxRetryInterval));
  /// <summary>
  /// RetryIntervalMS appends this text directly after the RetryInterval translation, with no
  /// separator between them.
  /// </summary>
  public static string Milliseconds => GetString(nameof(Milliseconds));
  public static string Missing_PathToGARBENIA => GetString(nameof(Missing_PathToGARBENIA));
  public static string Model => GetString(nameof(Model));
  public static string ModifyHostedConfig => GetString(nameof(ModifyHostedConfig));
  public static string ModifyNetworkInfo => GetString(nameof(ModifyNetworkInfo));
  public static string MomentaryUnlock => GetString(nameof(MomentaryUnlock));
  public static string MomentaryUnlockDoor => GetString(nameof(MomentaryUnlockDoor));
  public static string MonitorEvents => GetString(nameof(MonitorEvents));
  public static string MultiplePointStatus => GetString(nameof(MultiplePointStatus));
  public static string MustNotBeNull => GetString(nameof(MustNotBeNull));

  public static string Name => GetString(nameof(Name));
  public static string Network => GetString(nameof(Network));
  public static string NetworkID => GetString(nameof(NetworkID));
  public static string NetworkInfo => GetString(nameof(NetworkInfo));
  public static string NetworkInfoFailed => GetString(nameof(NetworkInfoFailed));
  public static string NetworkInfoNotLoaded => GetString(nameof(NetworkInfoNotLoaded));
  public static string NetworkInfoRefreshed => GetString(nameof(NetworkInfoRefreshed));
  public static string NetworkInfoSet => GetString(nameof(NetworkInfoSet));
  public static string NetworkInfo_Save => GetString(nameof(NetworkInfo_Save));
  public static string NetworkNodes => GetString(nameof(NetworkNodes));
  public static string NewestEventIndex => GetString(nameof(NewestEventIndex));
  public static string No => GetString(nameof(No));
  public static string NoCommandReponseForDevice => GetString(nameof(NoCommandReponseForDevice));
  public static string NoCommandSelected => GetString(nameof(NoCommandSelected));
  public static string NoDeviceSelected => GetString(nameof(NoDeviceSelected));
  public static string NoDevicesDiscovered => GetString(nameof(NoDevicesDiscovered));
  public static string NoDevicesToFind => GetString(nameof(NoDevicesToFind));
  public static string NoDNSServerFound => GetString(nameof(NoDNSServerFound));
  public static string NoInstructions => GetString(nameof(NoInstructions));
  public static string None => GetString(nameof(None));
  public static string NotAvailable => GetString(nameof(NotAvailable));
  public static string Notes => GetString(nameof(Notes));
  public static string NotRespondingREST => GetString(nameof(NotRespondingREST));
  public static string NotRespondingTCP => GetString(nameof(NotRespondingTCP));
  public static string NotRespondingRESTandTCP => GetString(nameof(NotRespondingRESTandTCP));
  public static string NotSet => GetString(nameof(NotSet));
  public static string NumCards => GetString(nameof(NumCards));
  public static string NumDeviceToFind => GetString(nameof(NumDeviceToFind));
  public static string NumDevicesToFind => GetString(nameof(NumDevicesToFind));
  public static string NumHolidays => GetString(nameof(NumHolidays));
  public static string NumPriorEvents => GetString(nameof(NumPriorEvents));
  public static string NumPrivGroups => GetString(nameof(NumPrivGroups));
  public static string NumWiegand => GetString(nameof(NumWiegand));

  public static string NumScheds => GetString(nameof(NumScheds));

  public static string OBSocketID => GetString(nameof(OBSocketID));
  public static string OBStatus => GetString(nameof(OBStatus));
  public static string OBTargetState => GetString(nameof(OBTargetState));
  public static string OBTimer => GetString(nameof(OBTimer));

  public static string OK => GetString(nameof(OK));
  public static string OutputOverridden => GetString(nameof(OutputOverridden));
  public static string OutputUnoverridden => GetString(nameof(OutputUnoverridden));
  public static string Outputs => GetString(nameof(Outputs));
  public static string OverrideCloudURL => GetString(nameof(OverrideCloudURL));
  public static string OverrideDisabled => GetString(nameof(OverrideDisabled));

  public static string ParserConnected => GetString(nameof(ParserConnected));
  public static string ParsingLogData => GetString(nameof(ParsingLogData));
  public static string Password => GetString(nameof(Password));
  public static string PasswordChanged => GetString(nameof(PasswordChanged));
  public static string PasswordInvalid => GetString(nameof(PasswordInvalid));
  public static string PingFailed => GetString(nameof(PingFailed));
  public static string PingResult => GetString(nameof(PingResult));
  public static string PingRequest_Negative => GetString(nameof(PingRequest_Negative));
  public static string PingRequest_Positive => GetString(nameof(PingRequest_Positive));
  public static string PingUnreachable => GetString(nameof(PingUnreachable));
  public static string PointEngine => GetString(nameof(PointEngine));
  public static string PointEngineDefined => GetString(nameof(PointEngineDefined));
  public static string PointEngineFailure => GetString(nameof(PointEngineFailure));
  public static string PointEngineNotLoaded => GetString(nameof(PointEngineNotLoaded));
  public static string PointEnginePresent => GetString(nameof(PointEnginePresent));
  public static string PointOverride => GetString(nameof(PointOverride));
  public static string PointReset => GetString(nameof(PointReset));
  public static string Port => GetString(nameof(Port));
  public static string PowerLost => GetString(nameof(PowerLost));
  public static string PowerNormal => GetString(nameof(PowerNormal));
  public static string PowerOrFR => GetString(nameof(PowerOrFR));
  public static string PreppingFiles => GetString(nameof(PreppingFiles));
  public static string Primary => GetString(nameof(Primary));
  /// <summary>
  /// PrimaryAddressSSL reads this same key and appends " SSL", so editing this entry changes both
  /// labels.
  /// </summary>
  public static string PrimaryAddress => GetString(nameof(PrimaryAddress));
  public static string PrimaryAddressGARBENIA => GetString(nameof(PrimaryAddressGARBENIA));
  public static string PrimaryAddressPort => GetString(nameof(PrimaryAddressPort));
  public static string PrimaryAddressPortAbbr => GetString(nameof(PrimaryAddressPortAbbr));
  /// <summary>
  /// Reads the PrimaryAddress key and appends a fixed " SSL", so it has no resource entry of its
  /// own. Details_PrimaryAddressSSL is the form that has one.
  /// </summary>
  public static string PrimaryAddressSSL => GetString(nameof(PrimaryAddress)) + " SSL";
  public static string PrivacyPolicy => GetString(nameof(PrivacyPolicy));
  public static string ProvServerInfo => GetString(nameof(ProvServerInfo));
  /// <summary>
  /// The OB_TARGET_PROVISIONING_SERVER_ aliases return these three PS_ properties.
  /// </summary>
  public static string PS_Connected => GetString(nameof(PS_Connected));
  public static string PS_Connecting => GetString(nameof(PS_Connecting));
  public static string PS_Init => GetString(nameof(PS_Init));

  public static string Query => GetString(nameof(Query));
  public static string QueryingIP => GetString(nameof(QueryingIP));
  public static string QueryFailed => GetString(nameof(QueryFailed));

  public static string ReaderMissing => GetString(nameof(ReaderMissing));
  public static string ReaderOnline => GetString(nameof(ReaderOnline));
  public static string ReaderServiceUndefined => GetString(nameof(ReaderServiceUndefined));
  public static string ReaderType => GetString(nameof(ReaderType));
  public static string ReaderWriteFailure => GetString(nameof(ReaderWriteFailure));
  public static string ReaderWriteSuccess => GetString(nameof(ReaderWriteSuccess));
  public static string Reboot => GetString(nameof(Reboot));
  public static string RebootDevice => GetString(nameof(RebootDevice));
  public static string RebootRequest => GetString(nameof(RebootRequest));
  public static string Rediscover => GetString(nameof(Rediscover));
  public static string Rediscovery => GetString(nameof(Rediscovery));
  public static string RediscoverySuccessful => GetString(nameof(RediscoverySuccessful));
  public static string Reflash => GetString(nameof(Reflash));
  public static string ReflashCompleted => GetString(nameof(ReflashCompleted));
  public static string ReflashFailed => GetString(nameof(ReflashFailed));
  public static string ReflashRequest => GetString(nameof(ReflashRequest));
  public static string ReflashSuccessful => GetString(nameof(ReflashSuccessful));
  public static string Refresh => GetString(nameof(Refresh));
  public static string RefreshCert => GetString(nameof(RefreshCert));
  public static string RefreshFrequency => GetString(nameof(RefreshFrequency));
  public static string Relay => GetString(nameof(Relay));
  public static string RelocatingDevice => GetString(nameof(RelocatingDevice));
  public static string RememberedDevices => GetString(nameof(RememberedDevices));
  public static string RememberedDevicesCleared => GetString(nameof(RememberedDevicesCleared));
  public static string RememberedDevicesClearError => GetString(nameof(RememberedDevicesClearError));
  public static string RememberDiscovered => GetString(nameof(RememberDiscovered));
  public static string Request => GetString(nameof(Request));
  public static string RequestEventData => GetString(nameof(RequestEventData));
  public static string Required_CloudHosted => GetString(nameof(Required_CloudHosted));
  public static string Required_Password => GetString(nameof(Required_Password));
  public static string Required_Username => GetString(nameof(Required_Username));
  public static string ResetDatabase => GetString(nameof(ResetDatabase));
  public static string ResetEvents => GetString(nameof(ResetEvents));
  public static string ResetEventsBuffer => GetString(nameof(ResetEventsBuffer));
  public static string ResetPassword => GetString(nameof(ResetPassword));
  public static string ResetPointEngine => GetString(nameof(ResetPointEngine));
  public static string ResetRequest => GetString(nameof(ResetRequest));
  public static string ResetToDefault => GetString(nameof(ResetToDefault));
  /// <summary>
  /// OB_SM_RESOLVING_MAC returns this property, as the other OB_SM_ aliases return Connecting,
  /// DNSResolve, Done, Start and their neighbours.
  /// </summary>
  public static string ResolvingMAC => GetString(nameof(ResolvingMAC));
  public static string Response => GetString(nameof(Response));
  public static string ResponseIsInvalid => GetString(nameof(ResponseIsInvalid));
  public static string RESTCalls => GetString(nameof(RESTCalls));
  public static string REST_Commands => GetString(nameof(REST_Commands));

  public static string Retry => GetString(nameof(Retry));
  public static string RetryCount => GetString(nameof(RetryCount));
  public static string RetryInterval => GetString(nameof(RetryInterval));
  /// <summary>
  /// Concatenates the RetryInterval translation and the Milliseconds property with nothing between
  /// them. Any space or bracket has to be part of the Milliseconds resource text.
  /// </summary>
  public static string RetryIntervalMS => GetString(nameof(RetryInterval)) + Milliseconds;
  public static string RevertToSched => GetString(nameof(RevertToSched));
  public static string RevokeCert => GetString(nameof(RevokeCert));

  public static string Role => GetString(nameof(Role));
  public static string Save => GetString(nameof(Save));
  public static string SaveSettings => GetString(nameof(SaveSettings));
  public static string SaveSettingsError => GetString(nameof(SaveSettingsError));
  public static string SaveSettingsSuccess => GetString(nameof(SaveSettingsSuccess));
  public static string SavingLocal => GetString(nameof(SavingLocal));
  public static string ScheduleManager => GetString(nameof(ScheduleManager));
  public static string SearchCompleteWithCount => GetString(nameof(SearchCompleteWithCount));
  public static string SearchCriticalError => GetString(nameof(SearchCriticalError));
  public static string SearchEntireNetwork => GetString(nameof(SearchEntireNetwork));
  public static string SearchEntireNetworkPrompt => GetString(nameof(SearchEntireNetworkPrompt));
  public static string SearchSingleDevice => GetString(nameof(SearchSingleDevice));

  public static string Secondary => GetString(nameof(Secondary));
  public static string SecondaryAddress => GetString(nameof(SecondaryAddress));
  public static string SecondaryAddressGARBENIA => GetString(nameof(SecondaryAddressGARBENIA));
  public static string SecondaryAddressPort => GetString(nameof(SecondaryAddressPort));
  public static string SecondaryAddressPortAbbr => GetString(nameof(SecondaryAddressPortAbbr));
  /// <summary>
  /// Like PrimaryAddressSSL, this reads the SecondaryAddress key and appends a fixed " SSL", while
  /// Details_SecondaryAddressSSL reads its own key.
  /// </summary>
  public static string SecondaryAddressSSL => GetString(nameof(SecondaryAddress)) + " SSL";
  public static string SelectNetwork => GetString(nameof(SelectNetwork));
  public static string SendBulkConfig => GetString(nameof(SendBulkConfig));
  public static string SendCertToDevice => GetString(nameof(SendCertToDevice));
  public static string SendConfigToDevice => GetString(nameof(SendConfigToDevice));
  public static string SendConnectedMessage => GetString(nameof(SendConnectedMessage));
  public static string SendFWToDevice => GetString(nameof(SendFWToDevice));
  public static string SendingFileKind => GetString(nameof(SendingFileKind));
  public static string SendingReflash => GetString(nameof(SendingReflash));
  public static string SendingRefreshCert => GetString(nameof(SendingRefreshCert));
  public static string SendingTheCommand => GetString(nameof(SendingTheCommand));
  public static string SendingToDevice => GetString(nameof(SendingToDevice));
  public static string SendNetworkToDevice => GetString(nameof(SendNetworkToDevice));
  public static string SendNetworkInfoSuccess => GetString(nameof(SendNetworkInfoSuccess));
  public static string SendToDevice => GetString(nameof(SendToDevice));
  public static string SendToDevices => GetString(nameof(SendToDevices));
  public static string SerialNumber => GetString(nameof(SerialNumber));
  public static string SerialPassword => GetString(nameof(SerialPassword));
  public static string ServiceActivated => GetString(nameof(ServiceActivated));
  public static string ServiceActivation_Failed_Cond => GetString(nameof(ServiceActivation_Failed_Cond));
  public static string ServiceActivation_Failed_PrioTrigg => GetString(nameof(ServiceActivation_Failed_PrioTrigg));
  public static string ServiceDeactivated => GetString(nameof(ServiceDeactivated));
  public static string SetCardFormat => GetString(nameof(SetCardFormat));
  public static string SetCertServerDetails => GetString(nameof(SetCertServerDetails));
  public static string SetConfigKey => GetString(nameof(SetConfigKey));
  public static string SetControllerDebug => GetString(nameof(SetControllerDebug));
  public static string SetDatabaseSignature => GetString(nameof(SetDatabaseSignature));
  public static string SetDeviceID => GetString(nameof(SetDeviceID));
  public static string SetDeviceInfo => GetString(nameof(SetDeviceInfo));
  public static string SetFTPUser => GetString(nameof(SetFTPUser));
  public static string SetHostedMode => GetString(nameof(SetHostedMode));
  public static string SetNetworkInformation => GetString(nameof(SetNetworkInformation));
  public static string SetParserEnable => GetString(nameof(SetParserEnable));
  public static string SetProvServerDetails => GetString(nameof(SetProvServerDetails));
  public static string SetSiteKey => GetString(nameof(SetSiteKey));
  public static string SetTime => GetString(nameof(SetTime));
  /// <summary>
  /// Reads key "Settings" through Tab_Settings. PageTitle_Settings passes nameof(Settings), the
  /// same text, so the tab and the page title share one entry.
  /// </summary>
  public static string Settings => GetString(Tab_Settings);
  public static string SetWebUser => GetString(nameof(SetWebUser));
  public static string SimulatedTrigger => GetString(nameof(SimulatedTrigger));
  public static string SinglePointStatus => GetString(nameof(SinglePointStatus));
  public static string SiteCode => GetString(nameof(SiteCode));
  public static string SocketObtained => GetString(nameof(SocketObtained));
  public static string SSLNotEstablished => GetString(nameof(SSLNotEstablished));
  public static string Start => GetString(nameof(Start));
  public static string StartAddress => GetString(nameof(StartAddress));
  public static string StartedUpgrade => GetString(nameof(StartedUpgrade));
  public static string StartSSL => GetString(nameof(StartSSL));
  public static string SubnetMask => GetString(nameof(SubnetMask));
  public static string Success => GetString(nameof(Success));
  public static string SupervisionAbnormal => GetString(nameof(SupervisionAbnormal));
  public static string SupervisionNormal => GetString(nameof(SupervisionNormal));
  public static string Supervisor => GetString(nameof(Supervisor));
  public static string SyncTime => GetString(nameof(SyncTime));

  public static string Tamper => GetString(nameof(Tamper));
  public static string TamperAbnormal => GetString(nameof(TamperAbnormal));
  public static string TamperNormal => GetString(nameof(TamperNormal));
  public static string TCPWarning => GetString(nameof(TCPWarning));
  public static string TCPCalls => GetString(nameof(TCPCalls));
  public static string TCPCommandRetries => GetString(nameof(TCPCommandRetries));
  /// <summary>
  /// A fixed asterisk is put in front of the translation. If the resource text also starts with
  /// one, two are shown.
  /// </summary>
  public static string TCPCommunication => "*" + GetString(nameof(TCPCommunication));
  public static string TCP_Commands => GetString(nameof(TCP_Commands));
  public static string TCPPort => GetString(nameof(TCPPort));
  public static string TestConnection => GetString(nameof(TestConnection));
  public static string ToggleBuzzer => GetString(nameof(ToggleBuzzer));
  public static string ToggleBuzzerOn => GetString(nameof(ToggleBuzzerOn));
  public static string ToggleBuzzerOff => GetString(nameof(ToggleBuzzerOff));
  public static string TogglingPoint => GetString(nameof(TogglingPoint));
  public static string True => GetString(nameof(True));

  public static string UDPClient => GetString(nameof(UDPClient));
  public static string UDPPort => GetString(nameof(UDPPort));
  public static string UnableToDownloadCertificate => GetString(nameof(UnableToDownloadCertificate));
  public static string UnableToDownloadFirmware => GetString(nameof(UnableToDownloadFirmware));
  public static string UnableToLoadNetwork => GetString(nameof(UnableToLoadNetwork));
  public static string UnableToNavigate => GetString(nameof(UnableToNavigate));
  public static string UnableToParse_Login => GetString(nameof(UnableToParse_Login));
  public static string UnableToRetrieveEvent => GetString(nameof(UnableToRetrieveEvent));
  public static string UnableToRetrieveFile => GetString(nameof(UnableToRetrieveFile));
  public static string Unauthorized => GetString(nameof(Unauthorized));
  public static string UnauthorizedDeviceCredentials => GetString(nameof(UnauthorizedDeviceCredentials));
  public static string Undetermined => GetString(nameof(Undetermined));
  public static string UnknownMACAddress => GetString(nameof(UnknownMACAddress));
  public static string Unlock => GetString(nameof(Unlock));
  public static string UnlockDoor => GetString(nameof(UnlockDoor));
  public static string UnsupportedHTTPMethod => GetString(nameof(UnsupportedHTTPMethod));
  public static string UnrecognizedCardFormat => GetString(nameof(UnrecognizedCardFormat));
  public static string Unspecified => GetString(nameof(Unspecified));
  public static string UpdateClientCertificate => GetString(nameof(UpdateClientCertificate));
  public static string UpdateError => GetString(nameof(UpdateError));
  public static string UpdateErrorUnauth => GetString(nameof(UpdateErrorUnauth));
  public static string UpdateFirmware => GetString(nameof(UpdateFirmware));
  public static string URLToGARBENIA => GetString(nameof(URLToGARBENIA));
  public static string User => GetString(nameof(User));
  public static string Username => GetString(nameof(Username));
  public static string UsingPrimaryAddr => GetString(nameof(UsingPrimaryAddr));

  public static string ValueCannotBeBlank => GetString(nameof(ValueCannotBeBlank));
  public static string ValueCannotBeBlankWith32s => GetString(nameof(ValueCannotBeBlankWith32s));
  public static string ValueGreaterThan => GetString(nameof(ValueGreaterThan));
  public static string ValueInvalid => GetString(nameof(ValueInvalid));
  public static string ValueInvalidWValue => GetString(nameof(ValueInvalidWValue));
  public static string ValueNonZero => GetString(nameof(ValueNonZero));
  public static string ValueNotAValidIPAddress => GetString(nameof(ValueNotAValidIPAddress));
  public static string ValueNotInNetwork => GetString(nameof(ValueNotInNetwork));
  public static string ValueNotInRange => GetString(nameof(ValueNotInRange));
  public static string ValueStartGreaterThanEnd => GetString(nameof(ValueStartGreaterThanEnd));
  /// <summary>
  /// Inside this class the simple name Version means this string property, not System.Version.
  /// Parsing firmware strings in this class would need global::System.Version.
  /// </summary>
  public static string Version => GetString(nameof(Version));
  public static string ViewLogs => GetString(nameof(ViewLogs));
  public static string VigilStarted => GetString(nameof(VigilStarted));
  public static string VoltageNormal => GetString(nameof(VoltageNormal));

  public static string WaitingReflash => GetString(nameof(WaitingReflash));
  public static string WantReflash => GetString(nameof(WantReflash));
  public static string WantRefresh => GetString(nameof(WantRefresh));
  public static string WebEnabled => GetString(nameof(WebEnabled));
  public static string WebFile_32 => GetString(nameof(WebFile_32));
  public static string WebFile_Plus => GetString(nameof(WebFile_Plus));
  public static string What => GetString(nameof(What));
  public static string When => GetString(nameof(When));
  public static string Where => GetString(nameof(Where));
  public static string Who => GetString(nameof(Who));
  public static string WiegandFormats => GetString(nameof(WiegandFormats));

  public static string Yes => GetString(nameof(Yes));
  #endregion

  #region Page Titles
  /// <summary>
  /// Page titles reuse the keys of existing labels rather than having keys of their own. Changing a
  /// title means editing the shared entry, which also changes that label wherever it appears.
  /// PageTitle_About returns the AboutMenuItem property.
  /// </summary>
  public static string PageTitle_About => AboutMenuItem;
  /// <summary>
  /// These titles read the text of SendBulkConfig and UpdateClientCertificate, not of
  /// BulkSendOutbound or Certificate.
  /// </summary>
  public static string PageTitle_BulkSendOutbound => GetString(nameof(SendBulkConfig));
  public static string PageTitle_Certificate => GetString(nameof(UpdateClientCertificate));
  public static string PageTitle_DeviceInspection => GetString(nameof(DeviceInspection));
  /// <summary>
  /// The device detail title reads DeviceInformation and the device list title reads
  /// DiscoveredDevices, so their text is edited under those keys.
  /// </summary>
  public static string PageTitle_DeviceDetail => GetString(nameof(DeviceInformation));
  public static string PageTitle_DeviceList => GetString(nameof(DiscoveredDevices));
  public static string PageTitle_DeviceStatus => GetString(nameof(DeviceStatus));
  public static string PageTitle_Diagnostics => GetString(nameof(Diagnostics));
  /// <summary>
  /// nameof(Discover) is the key "Discover", the same text as Tab_Discover, so this title and the
  /// Discover tab read one entry. The same holds for PageTitle_Logs with Tab_Logs.
  /// </summary>
  public static string PageTitle_Discover => GetString(nameof(Discover));
  public static string PageTitle_EditVLAN => GetString(nameof(EditVLAN));
  public static string PageTitle_Events => GetString(nameof(Events));
  /// <summary>
  /// The firmware title reads UpdateFirmware and the hosted configuration title reads
  /// HostedConfiguration.
  /// </summary>
  public static string PageTitle_Firmware => GetString(nameof(UpdateFirmware));
  public static string PageTitle_HostedConfig => GetString(nameof(HostedConfiguration));
  /// <summary>
  /// The inputs title reads InputsOutputs and, further down, the reader title reads ReaderType, so
  /// neither has a key named after its page.
  /// </summary>
  public static string PageTitle_Inputs => GetString(nameof(InputsOutputs));
  public static string PageTitle_Login => GetString(nameof(Login));
  public static string PageTitle_Logs => GetString(nameof(Logs));
  public static string PageTitle_NetworkInfo => GetString(nameof(NetworkInfo));
  public static string PageTitle_NetworkNodes => GetString(nameof(NetworkNodes));
  public static string PageTitle_Reader => GetString(nameof(ReaderType));
  public static string PageTitle_Settings => GetString(nameof(Settings));
  public static string PageTitle_WiegandFormats => GetString(nameof(WiegandFormats));

  /// <summary>
  /// Returns an empty string directly with no lookup, so no resource entry affects the About
  /// description in any culture.
  /// </summary>
  public static string PageDesc_About => "";
  /// <summary>
  /// The remaining descriptions use their own names as keys, so each needs its own PageDesc_ entry.
  /// A missing entry shows the key name itself, such as "PageDesc_Logs", on the page.
  /// </summary>
  public static string PageDesc_BulkSendOutbound => GetString(nameof(PageDesc_BulkSendOutbound));
  public static string PageDesc_Certificate => GetString(nameof(PageDesc_Certificate));
  public static string PageDesc_DeviceDetail => GetString(nameof(PageDesc_DeviceDetail));
  public static string PageDesc_DeviceInspection => GetString(nameof(PageDesc_DeviceInspection));
  public static string PageDesc_DeviceList => GetString(nameof(PageDesc_DeviceList));
  public static string PageDesc_DeviceResponses => GetString(nameof(PageDesc_DeviceResponses));
  public static string PageDesc_DeviceStatus => GetString(nameof(PageDesc_DeviceStatus));
  public static string PageDesc_Discover => GetString(nameof(PageDesc_Discover));
  public static string PageDesc_Diagnostics => GetString(nameof(PageDesc_Diagnostics));
  public static string PageDesc_EditVLAN => GetString(nameof(PageDesc_EditVLAN));
  public static string PageDesc_Events => GetString(nameof(PageDesc_Events));
  public static string PageDesc_Firmware => GetString(nameof(PageDesc_Firmware));
  public static string PageDesc_HostedConfig => GetString(nameof(PageDesc_HostedConfig));
  public static string PageDesc_Inputs => GetString(nameof(PageDesc_Inputs));
  public static string PageDesc_Login => GetString(nameof(PageDesc_Login));
  public static string PageDesc_Logs => GetString(nameof(PageDesc_Logs));
  public static string PageDesc_NetworkInfo => GetString(nameof(PageDesc_NetworkInfo));
  public static string PageDesc_NetworkNodes => GetString(nameof(PageDesc_NetworkNodes));
  public static string PageDesc_Reader => GetString(nameof(PageDesc_Reader));
  public static string PageDesc_Settings => GetString(nameof(PageDesc_Settings));
  public static string PageDesc_WiegandFormats => GetString(nameof(PageDesc_WiegandFormats));
  #endregion
}
