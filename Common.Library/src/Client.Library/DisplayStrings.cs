/*
 * Provides the client's display and protocol strings as members of one class: fixed literals and
 * log message templates as compile-time constants, and localized text as static properties that
 * look up a resource every time they are read. Each localized property passes its own name to
 * GetString, which asks a ResourceManager for that key under the current UI culture and returns
 * the key itself when no entry exists. Derived properties in the Label_, OB_ and PageTitle_
 * families are built by reading other properties. GetStringFromName resolves a name known only at
 * run time, first as a resource key and then as one of those static properties. The
 * ResourceManager is the only shared state and is assigned once, during type initialization.
 */
namespace Common.Library;

/// <summary>
/// All members are static, so the class is used through its type name. The const fields are copied
/// into calling assemblies at compile time, so changing one of them takes effect elsewhere only
/// after those callers are rebuilt. The static properties run their resource lookup on every read.
/// </summary>
public class DisplayStrings
{
    // Key constants for frequently used resources and static literals
    public const string ApplicationTitle = "GARBENIA Connect";
    /// <summary>
    /// Short service codes held as constants so that both protocol code and display code can
    /// compare against one spelling. Being const, they are never localized and never go through
    /// GetString.
    /// </summary>
    public const string AccessService = "AccSvc";
    public const string AlarmService = "AlarmSvc";
    public const string Always = "Always";
    public const string Authorization = "Authorization";
    public const string Badness = "BADNESS";
    /// <summary>
    /// Color names stored as plain words rather than color values, so a consumer must map the name
    /// to a color itself.
    /// </summary>
    public const string Black = "Black";
    public const string Blue = "Blue";
    public const string Brown = "Brown";
    public const string BUZ = "BUZ";
    public const string CardIN = "CR-IN";
    public const string CardOUT = "CR-OUT";
    /// <summary>
    /// Two-letter ISO 639-1 language codes that can be used to build a CultureInfo. Here "uk" is
    /// the code for Ukrainian, not for the United Kingdom. Each code pairs with a native-language
    /// display name further down (English, Français, Italiano, Español, Українська). Those names
    /// are also constants, so they read the same whatever the current UI culture is.
    /// </summary>
    public const string Culture_English = "en";
    public const string Culture_French = "fr";
    public const string Culture_Italian = "it";
    public const string Culture_Spanish = "es";
    public const string Culture_Ukrainian = "uk";
    public const string Dagger = "†";
    public const string DATA = "DATA";
    public const string Database = "Database";
    public const string DatabaseAttributeFile = "attributes.cfg";
    /// <summary>
    /// Colors use the six-digit #RRGGBB hex form with no alpha channel; WarningColor below follows
    /// the same form.
    /// </summary>
    public const string DebugColor = "#154f24"; // Medium green
    /// <summary>
    /// Regional indicator symbols placed next to each other pair up into flag sequences. The
    /// zero-width non-joiner (U+200C) after each one keeps them from combining, so they render as
    /// separate letters. Debug_End repeats the same sequence with the bracket on the opposite side.
    /// Label_BypassLoginButton wraps its text between these two markers.
    /// </summary>
    public const string Debug_Start = "🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C -[";
    public const string Debug_End = "]- 🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C";
    public const string DELETE = "DELETE";
    /// <summary>
    /// Begins with a space so that it can be appended directly to a title, as in ApplicationTitle +
    /// DEV, without adding a separator.
    /// </summary>
    public const string DEV = " DEV";
    /// <summary>
    /// Two CR LF pairs, which give one blank line between paragraphs using Windows-style line
    /// endings. The value is fixed and does not follow Environment.NewLine on other platforms.
    /// </summary>
    public const string DoubleLineBreaks = "\r\n\r\n";
    public const string Downloads = "Downloads";
    /// <summary>
    /// The device type identifiers are lower case, while EIDCPlus_Symbol is the mixed-case display
    /// form. An ordinal, case-sensitive comparison against a type string will therefore not match
    /// input in upper or mixed case.
    /// </summary>
    public const string EIDC32_DeviceType = "eidc";
    public const string EIDCPlus_Symbol = "EIDC+";
    public const string EIDCPlus_DeviceType = "eidcplus";
    public const string Empty = "Empty";
    public const string English = "English";
    /// <summary>
    /// Firmware thresholds are kept as dotted text, and several of them share one value.
    /// FirmwareVersion_Minimum_eIDC32 has two components where the others have three. Code that
    /// orders these values has to parse them into a version type first, because ordinal string
    /// comparison puts "9.9.9" after "10.0.0".
    /// </summary>
    public const string FirmwareVersion_DeviceStatus = "1.1.0";
    public const string FirmwareVersion_AddChunking = "9.9.9";
    public const string FirmwareVersion_EventsEndpoints = "1.1.0";
    public const string FirmwareVersion_Ignore = "99.99.99";
    public const string FirmwareVersion_Minimum_eIDC32 = "2.223";
    public const string FirmwareVersion_MultipleInputs = "1.1.0";
    public const string FirmwareVersion_None = "0.0.0";
    public const string French = "Français";
    public const string GET = "GET";
    public const string HTTP = "http";
    public const string HTTPS = "https";
    public const string IN1 = "IN1";  // BSKT sorting input 1
    public const string IN2 = "IN2";  // BSKT sorting input 2
    public const string IN3 = "IN3";  // BSKT sorting input 3
    public const string IN4 = "IN4";  // BSKT sorting input 4
    public const string IntelliMBad = "Intelli-M";  // Concatenated 
    public const string IntelliMGood = "intellim";  // Concatenated all lower case
    public const string Italian = "Italiano";
    public const string LED = "LED";  // EIDC
    /// <summary>
    /// Superscript digits act as parameter delimiters: the digit matches the zero-based parameter
    /// index whose value it surrounds in the templates below.
    /// </summary>
    public const string LogDelParam0 = "⁰";
    public const string LogDelParam1 = "¹";
    public const string LogDelParam2 = "²";
    public const string LogDelParam3 = "³";
    public const string LogDelParam4 = "⁴";
    /// <summary>
    /// Subscript digits record how many positional parameters a template carries, from ₀ to ₅. A
    /// reader can take the count from this mark without first scanning for superscript blocks.
    /// </summary>
    public const string LogParamCount0 = "₀";
    public const string LogParamCount1 = "₁";
    public const string LogParamCount2 = "₂";
    public const string LogParamCount3 = "₃";
    public const string LogParamCount4 = "₄";
    public const string LogParamCount5 = "₅";
    /// <summary>
    /// Single enclosed-letter glyphs used as field delimiters. A field is written as glyph,
    /// placeholder, same glyph, so splitting rendered text on a glyph yields the field value
    /// between its first two occurrences. LogDelMethod is a single UTF-16 char, while the other
    /// four lie outside the Basic Multilingual Plane and each take a surrogate pair. This matters
    /// to any code that indexes or measures these strings by char.
    /// </summary>
    public const string LogDelMethod = "ⓜ";
    public const string LogDelDevice = "🅳";
    public const string LogDelMessage = "🅼";
    public const string LogDelContent = "🅲";
    public const string LogDelException = "🅴";
    /// <summary>
    /// Six enclosed letters outside the Basic Multilingual Plane, so the prefix is twelve UTF-16
    /// chars long. In DeviceLog it is followed by pipe-separated {Device} and {Message}
    /// placeholders. Splitting a rendered line on '|' gives exactly three parts only when neither
    /// value contains a pipe.
    /// </summary>
    public const string DeviceLogPrefix = "🅳🅴🆅🅸🅲🅴";
    public const string DeviceLog = DeviceLogPrefix + "|{Device}|{Message}";
    
    /// <summary>
    /// Private building blocks, each wrapping one named placeholder between a pair of identical
    /// delimiters. All the parts are constants, so every concatenation below is a constant
    /// expression that the compiler evaluates. The public templates therefore cost nothing at run
    /// time.
    /// </summary>
    private const string CurrentMethodBlock = LogDelMethod + "{CurrentMethod}" + LogDelMethod;
    private const string MessageBlock = LogDelMessage + "{Message}" + LogDelMessage;
    private const string DeviceBlock = LogDelDevice + "{Device}" + LogDelDevice;
    private const string ContentBlock = LogDelContent + "{Content}" + LogDelContent;
    private const string ExceptionBlock = LogDelException + "{ex}" + LogDelException;

    /// <summary>
    /// Each parameter block uses the superscript digit that matches its placeholder's index, so
    /// {Param0} sits between ⁰ marks and {Param4} between ⁴ marks. The index in the delimiter and
    /// the index in the placeholder name agree in all five blocks.
    /// </summary>
    private const string Param0Block = LogDelParam0 + "{Param0}" + LogDelParam0;
    private const string Param1Block = LogDelParam1 + "{Param1}" + LogDelParam1;
    private const string Param2Block = LogDelParam2 + "{Param2}" + LogDelParam2;
    private const string Param3Block = LogDelParam3 + "{Param3}" + LogDelParam3;
    private const string Param4Block = LogDelParam4 + "{Param4}" + LogDelParam4;

    /// <summary>
    /// Every non-exception template starts with the method block followed by the subscript
    /// parameter count. LogMethod renders as ⓜ{CurrentMethod}ⓜ₀, which marks a call logged with no
    /// parameters.
    /// </summary>
    public const string LogMethod = CurrentMethodBlock + LogParamCount0;
    /// <summary>
    /// A message or content block does not count as a parameter, so the message-only variants still
    /// carry ₀.
    /// </summary>
    public const string LogMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock;
    /// <summary>
    /// In every ForDevice template the device block comes last, after any message, content or
    /// parameter blocks. A logger that binds arguments to placeholders by position needs the device
    /// value passed last as well.
    /// </summary>
    public const string LogMessageForDevice = CurrentMethodBlock + LogParamCount0 + MessageBlock + DeviceBlock;
    public const string LogMessageContent = CurrentMethodBlock + LogParamCount0 + MessageBlock + ContentBlock;
    public const string LogMessageContentForDevice = CurrentMethodBlock + LogParamCount0 + MessageBlock + ContentBlock + DeviceBlock;
    public const string LogMethodForDevice = CurrentMethodBlock + LogParamCount0 + DeviceBlock;
    public const string LogMethod1Param = CurrentMethodBlock + LogParamCount1 + Param0Block;
    /// <summary>
    /// Worked example: the template is ⓜ{CurrentMethod}ⓜ₂⁰{Param0}⁰¹{Param1}¹. With the values
    /// Save, a and b it renders as ⓜSaveⓜ₂⁰a⁰¹b¹, provided the renderer substitutes values without
    /// adding quotes.
    /// </summary>
    public const string LogMethod2Params = CurrentMethodBlock + LogParamCount2 + Param0Block + Param1Block;
    public const string LogMethod3Params = CurrentMethodBlock + LogParamCount3 + Param0Block + Param1Block + Param2Block;
    public const string LogMethod4Params = CurrentMethodBlock + LogParamCount4 + Param0Block + Param1Block + Param2Block + Param3Block;
    public const string LogMethod5Params = CurrentMethodBlock + LogParamCount5 + Param0Block + Param1Block + Param2Block + Param3Block + Param4Block;
    /// <summary>
    /// The subscript count covers the Param blocks only, so LogMethod1ParamForDevice carries ₁ even
    /// though it has two placeholders after the method.
    /// </summary>
    public const string LogMethod1ParamForDevice = CurrentMethodBlock + LogParamCount1 + Param0Block + DeviceBlock;
    public const string LogMethod2ParamsForDevice = CurrentMethodBlock + LogParamCount2 + Param0Block + Param1Block + DeviceBlock;
    public const string LogMethod3ParamsForDevice = CurrentMethodBlock + LogParamCount3 + Param0Block + Param1Block + Param2Block + DeviceBlock;
    public const string LogMethod4ParamsForDevice = CurrentMethodBlock + LogParamCount4 + Param0Block + Param1Block + Param2Block + Param3Block + DeviceBlock;
    public const string LogMethod5ParamsForDevice = CurrentMethodBlock + LogParamCount5 + Param0Block + Param1Block + Param2Block + Param3Block + Param4Block + DeviceBlock;
    /// <summary>
    /// LogException, LogExceptionContent and LogExceptionForDevice end in a single, unpaired
    /// exception glyph and have no {ex} placeholder. The Msg variants further down wrap {ex}
    /// between a pair of glyphs. A reader can tell the two forms apart by whether a second
    /// exception glyph follows the first.
    /// </summary>
    public const string LogException = CurrentMethodBlock + LogDelException;
    public const string LogExceptionContent = CurrentMethodBlock + ContentBlock + LogDelException;
    /// <summary>
    /// Unlike the other exception templates without a message block, this one and
    /// LogExceptionMsgMessage include the ₀ count, because they reuse the message layout of
    /// LogMessage.
    /// </summary>
    public const string LogExceptionMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock + LogDelException;
    public const string LogExceptionForDevice = CurrentMethodBlock + DeviceBlock + LogDelException;
    /// <summary>
    /// Each Msg variant places {ex} last, after the device or content block, so in positional
    /// binding the exception value must be the final argument.
    /// </summary>
    public const string LogExceptionMsg = CurrentMethodBlock + ExceptionBlock;
    public const string LogExceptionMsgForDevice = CurrentMethodBlock + DeviceBlock + ExceptionBlock;
    public const string LogExceptionMsgContent = CurrentMethodBlock + ContentBlock + ExceptionBlock;
    public const string LogExceptionMsgMessage = CurrentMethodBlock + LogParamCount0 + MessageBlock + ExceptionBlock;
    /// <summary>
    /// Three-letter level codes, one for each severity from verbose through fatal, plus UNK for a
    /// level that matches none of them.
    /// </summary>
    public const string LogLevel_Debug = "DBG";
    public const string LogLevel_Error = "ERR";
    public const string LogLevel_Fatal = "FTL";
    public const string LogLevel_Info = "INF";
    public const string LogLevel_Unknown = "UNK";
    public const string LogLevel_Verbose = "VRB";
    public const string LogLevel_Warning = "WRN";
    /// <summary>
    /// The first three octets in dash-separated, upper-case hex. The shortened form is the same
    /// text with the dashes removed. An address written with colons or lower-case digits matches
    /// neither constant until its separators are stripped and its case normalized.
    /// </summary>
    public const string MACAddressPrefix = "00-14-E4";
    public const string MACAddressPrefixShortened = "0014E4";  // string with the dashes removed
    public const string Maroon = "Maroon";
    /// <summary>
    /// Composite format strings for string.Format: {0} is the route and {1} the device identifier.
    /// For example, string.Format(NavigateWithIdentifier, "details", "42") gives
    /// "details?deviceIdentifier=42". The two Shell variants put "//" in front of the route.
    /// </summary>
    public const string NavigateWithIdentifier = "{0}?deviceIdentifier={1}";
    public const string NavigateShell = "//{0}";
    public const string NavigateShellWithIdentifier = "//{0}?deviceIdentifier={1}";
    public const string Never = "Never";
    public const string NoContent = "No Content";
    public const string NoDevice = "No Device";
    public const string OC1 = "OC1";
    public const string OC2 = "OC2";
    public const string OC3 = "OC3";
    /// <summary>
    /// OC3LED and OC4BUZ are the display forms of OC3 and OC4 with a parenthetical suffix. An
    /// equality test against OC3 or OC4 therefore will not match them.
    /// </summary>
    public const string OC3LED = "OC3 (LED)";
    public const string OC4 = "OC4";
    public const string OC4BUZ = "OC4 (Ext BUZ)";
    public const string OUT1 = "OUT-1";
    public const string OUT2 = "OUT-2";
    public const string Ping = "Ping";
    public const string POST = "POST";
    public const string PUT = "PUT";
    public const string Red = "Red";
    public const string REST = "REST";
    public const string RLY = "RLY";
    /// <summary>
    /// Short and Timeout are lower case, unlike most constants here, so comparisons against them
    /// are case-sensitive unless the caller says otherwise.
    /// </summary>
    public const string Short = "short";
    public const string Spanish = "Español";
    public const string SSL = "SSL";
    public const string SSLQuestion = "SSL?";
    /// <summary>
    /// HTTP status codes stored as text (401 Unauthorized, 500 Internal Server Error). To compare a
    /// numeric code, convert it first: ((int)HttpStatusCode.Unauthorized).ToString() gives "401".
    /// </summary>
    public const string StatusCode_Unauthorized = "401";
    public const string StatusCode_ServerError = "500";
    public const string System = "System";
    public const string TCP = "TCP";
    public const string Timeout = "timeout";
    public const string TPR = "TPR";
    public const string TMP = "TMP";
    public const string Ukrainian = "Українська";
    public const string Unknown = "UNKNOWN";
    /// <summary>
    /// Url and URL hold the same text and differ only in member name.
    /// </summary>
    public const string Url = "URL";
    public const string URL = "URL";
    /// <summary>
    /// Same #RRGGBB hex form as DebugColor.
    /// </summary>
    public const string WarningColor = "#512BD4"; // Mauve
    public const string WebPages = "WebPages";

	// Backing-resource lookups for all base strings.
    #region Resource accessors
    public static string GetString(string key)
    {
        // Reads the calling thread's CurrentUICulture on each call, so background threads can get
        // a different language unless the default thread culture is also set. For a culture such
        // as fr-FR, ResourceManager looks in fr-FR, then fr, then the neutral resources, and
        // returns null only when none of them has the key. A null key throws
        // ArgumentNullException. If no neutral resources can be found at all, the call throws
        // MissingManifestResourceException.
        string? value = _resourceManager.GetString(key, global::System.Globalization.CultureInfo.CurrentUICulture);
        // Returning the key when no entry exists means a missing entry shows up as its key, for
        // example "AddCard", instead of failing. GetStringFromName relies on this same result to
        // detect that a resource is missing.
        return value ?? key;
    }

    /// <summary>
    /// Resolves a name known only at run time. It tries a resource with that key, then a public
    /// static property with that exact name, and otherwise returns the name unchanged.
    /// </summary>
    public static string GetStringFromName(string name)
    {
        // Goes through the same culture-aware lookup as the properties, so the result follows
        // CurrentUICulture.
        string getStringValue = GetString(name);
        // If a resource exists for the requested name, prefer it
        if (!string.Equals(name, getStringValue, global::System.StringComparison.OrdinalIgnoreCase))
        {
            // The comparison ignores case, so a resource whose text equals its key apart from case
            // counts as missing. For example, key "Login" with the value "LOGIN" falls through to
            // reflection, which finds the Login property, whose getter returns "LOGIN" anyway.
            return getStringValue;
        }

        // Otherwise, check for a static property with the same name on DisplayStrings
        System.Reflection.PropertyInfo? prop = typeof(DisplayStrings).GetProperty(name, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static);
        // GetProperty is called with Public|Static and no IgnoreCase flag, so only an exact-case
        // property name matches. Const fields such as Unknown or SSL are fields, not properties;
        // for them the method returns the name. Example: with no resource keyed "OB_SM_DONE",
        // reflection finds OB_SM_DONE, whose getter returns Done, which in turn calls
        // GetString("Done").
        if (prop is not null)
        {
            // The null target suits a static property. The call runs the getter, which may perform
            // its own resource lookups; an exception thrown inside the getter reaches the caller
            // wrapped in a TargetInvocationException.
            var value = prop.GetValue(null);
            // Turns a null property value into an empty string, so callers always receive a
            // non-null result from this path.
            return value?.ToString() ?? string.Empty;
        }

        // Fall back to resource manager result (which equals name when missing)
        return getStringValue;
    }

	// Backing-resource lookups for all base strings that do NOT already exist in this file. This is overkill, but
	// is beneficial since everything ties together as this file is refactored, rather than having to edit this file
	// and add a new string, PLUS editing code in another place using the literal.
	public static string AccessDenied_Condition => GetString(nameof(AccessDenied_Condition));
    /// <summary>
    /// Each property names its own key through nameof, so renaming the member with a refactoring
    /// tool renames the key too, and the resource entry must then be renamed to match. Nothing is
    /// cached, so after CurrentUICulture changes, the next read returns the new language. UI that
    /// has already shown a value must read it again to change.
    /// </summary>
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

    public static string AllowSearchingEntireNetwork => GetString(nameof(AllowSearchingEntireNetwork));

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

    public static string BackToDiscover => GetString(nameof(BackToDiscover));

    public static string BadDiscoveryData => GetString(nameof(BadDiscoveryData));

    public static string BadQuery => GetString(nameof(BadQuery));

    public static string BadPing => GetString(nameof(BadPing));

    public static string BatteryLost => GetString(nameof(BatteryLost));

    public static string BatteryNormal => GetString(nameof(BatteryNormal));

    public static string BeginDiscovery => GetString(nameof(BeginDiscovery));

    public static string BeginRediscovery => GetString(nameof(BeginRediscovery));

    public static string BinarySuccessful => GetString(nameof(BinarySuccessful));

    public static string Body => GetString(nameof(Body));

    public static string BodyIsRequired => GetString(nameof(BodyIsRequired));

    public static string BodyIsInvalid => GetString(nameof(BodyIsInvalid));

    public static string BodyRequired => GetString(nameof(BodyRequired));

    public static string BodyTypeNoDefinedRequired => GetString(nameof(BodyTypeNoDefinedRequired));

    public static string BrowseFirmware => GetString(nameof(BrowseFirmware));

    public static string BuildDate => GetString(nameof(BuildDate));

    public static string BulkSendOutbound => GetString(nameof(BulkSendOutbound));

    public static string BypassCertServer => GetString(nameof(BypassCertServer));

    public static string BypassLogin => GetString(nameof(BypassLogin));

    public static string Cancel => GetString(nameof(Cancel));

    public static string Candidate => GetString(nameof(Candidate));

    public static string Candidates => GetString(nameof(Candidates));

    public static string Card => GetString(nameof(Card));

    public static string CardCode => GetString(nameof(CardCode));

    public static string Certificate => GetString(nameof(Certificate));

    public static string CertServerInfo => GetString(nameof(CertServerInfo));

    public static string CheckFirstLogin => GetString(nameof(CheckFirstLogin));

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
    /// Colon is itself a resource, so each language can supply its own separator for the Label_
    /// properties. When the entry is missing, GetString returns the key, and a label such as
    /// Label_IPAddress becomes the IPAddress text followed by "Colon".
    /// </summary>
    public static string Colon => GetString(nameof(Colon));
    public static string Commands => GetString(nameof(Commands));

    public static string Completed => GetString(nameof(Completed));

    public static string ConfigSent => GetString(nameof(ConfigSent));

    public static string ConnectDiagDump => GetString(nameof(ConnectDiagDump));

    public static string Connected => GetString(nameof(Connected));

    public static string Connecting => GetString(nameof(Connecting));

    public static string ConnectionEstablished => GetString(nameof(ConnectionEstablished));

    public static string ConnectionTimedOut => GetString(nameof(ConnectionTimedOut));

    public static string ContainsBinary => GetString(nameof(ContainsBinary));

    public static string ContainsDBUpdate => GetString(nameof(ContainsDBUpdate));

    public static string ContainsWebUpdate => GetString(nameof(ContainsWebUpdate));

    public static string CopyFullLog => GetString(nameof(CopyFullLog));

    public static string CouldNotLoadHostedConfig => GetString(nameof(CouldNotLoadHostedConfig));

    public static string Current => GetString(nameof(Current));

    public static string CurrentTick => GetString(nameof(CurrentTick));

    public static string CUS_Connected => GetString(nameof(CUS_Connected));

    public static string CUS_Connecting => GetString(nameof(CUS_Connecting));

    public static string CUS_Init => GetString(nameof(CUS_Init));

    public static string CustomerSiteId => GetString(nameof(CustomerSiteId));

    /// <summary>
    /// The resource key is the member name exactly as spelled, so the resource entry must use the
    /// same spelling for the lookup to succeed.
    /// </summary>
    public static string DatebaseFile_32 => GetString(nameof(DatebaseFile_32));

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

    public static string DetailedExceptionLogging => GetString(nameof(DetailedExceptionLogging));

    public static string Details_PrimaryAddress => GetString(nameof(Details_PrimaryAddress));

    public static string Details_PrimaryAddressPort => GetString(nameof(Details_PrimaryAddressPort));

    public static string Details_PrimaryAddressSSL => GetString(nameof(Details_PrimaryAddressSSL));

    public static string Details_SecondaryAddress => GetString(nameof(Details_SecondaryAddress));

    public static string Details_SecondaryAddressPort => GetString(nameof(Details_SecondaryAddressPort));

    public static string Details_SecondaryAddressSSL => GetString(nameof(Details_SecondaryAddressSSL));

    public static string Device => GetString(nameof(Device));

    public static string DeviceAlertAndResponding => GetString(nameof(DeviceAlertAndResponding));

    public static string DeviceCommEstablished => GetString(nameof(DeviceCommEstablished));

    public static string DeviceCommLost => GetString(nameof(DeviceCommLost));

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
    /// Only the word after the prefix is localized. The "DHCP " literal is fixed, and the key is
    /// nameof(Enabled), so this shares the Enabled entry rather than having one of its own. With
    /// Enabled resolving to "Enabled", the result is "DHCP Enabled".
    /// </summary>
    public static string DHCPEnabled => "DHCP " + GetString(nameof(Enabled));

    public static string DHCPInfo => GetString(nameof(DHCPInfo));

    public static string Diagnostics => GetString(nameof(Diagnostics));

    public static string Disabled => GetString(nameof(Disabled));

    public static string Discover => GetString(nameof(Discover));

    public static string Disconnect => GetString(nameof(Disconnect));

    public static string DiscoverDevices => GetString(nameof(DiscoverDevices));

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

    public static string EleAccess_Denied_Cond => GetString(nameof(EleAccess_Denied_Cond));

    public static string EleAccess_Denied_PrioTrig => GetString(nameof(EleAccess_Denied_PrioTrig));

    public static string EleAccess_Denied_Priv => GetString(nameof(EleAccess_Denied_Priv));

    public static string EleAccess_Denied_Sched => GetString(nameof(EleAccess_Denied_Sched));

    public static string EleAccess_Granted => GetString(nameof(EleAccess_Granted));

    public static string EleAccess_Restricted => GetString(nameof(EleAccess_Restricted));

    public static string Enabled => GetString(nameof(Enabled));

    public static string EnableEvents => GetString(nameof(EnableEvents));

    public static string EnableWebServer => GetString(nameof(EnableWebServer));

    public static string EndAddress => GetString(nameof(EndAddress));

    public static string Entries => GetString(nameof(Entries));

    public static string Entry => GetString(nameof(Entry));

    public static string Error => GetString(nameof(Error));

    public static string ErrorLoggingGarbenia => GetString(nameof(ErrorLoggingGarbenia));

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

    public static string ExternalBuzzer => GetString(nameof(ExternalBuzzer));

    public static string FactoryReset => GetString(nameof(FactoryReset));

    public static string FailedToAddDevice => GetString(nameof(FailedToAddDevice));

    public static string FailedToCopyLogData => GetString(nameof(FailedToCopyLogData));

    public static string FailedToSendCertificate => GetString(nameof(FailedToSendCertificate));

    public static string FailedToSendConfig => GetString(nameof(FailedToSendConfig));

    public static string FailedToSendConfigMult => GetString(nameof(FailedToSendConfigMult));

    public static string FailedToSendFirmware => GetString(nameof(FailedToSendFirmware));

    public static string False => GetString(nameof(False));

    public static string FetchingInputStatuses => GetString(nameof(FetchingInputStatuses));

    public static string FetchingPriorEvents => GetString(nameof(FetchingPriorEvents));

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

    public static string HostPort => GetString(nameof(HostPort));

    public static string HumanResources => GetString(nameof(HumanResources));

    public static string Inactive => GetString(nameof(Inactive));

    public static string InactiveOverride => GetString(nameof(InactiveOverride));

    public static string IncludeRemembered => GetString(nameof(IncludeRemembered));

    public static string IndicatesActiveNetwork => GetString(nameof(IndicatesActiveNetwork));

    public static string GARBENIA_Connected => GetString(nameof(GARBENIA_Connected));

    public static string GARBENIA_Connecting => GetString(nameof(GARBENIA_Connecting));

    public static string GARBENIA_Init => GetString(nameof(GARBENIA_Init));

    public static string ZensaVexion => GetString(nameof(ZensaVexion));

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

    public static string IOActive => GetString(nameof(IOActive));

    public static string IOActiveOverride => GetString(nameof(IOActiveOverride));

    public static string IOInactive => GetString(nameof(IOInactive));

    public static string IOInactiveOverride => GetString(nameof(IOInactiveOverride));

    public static string InvalidPathToGARBENIA => GetString(nameof(InvalidPathToGARBENIA));

    public static string IPAddress => GetString(nameof(IPAddress));

    public static string IPAddresses => GetString(nameof(IPAddresses));

    public static string IPOrHostInvalid => GetString(nameof(IPOrHostInvalid));

    public static string Language => GetString(nameof(Language));

    public static string LatestFirmwareVersion => GetString(nameof(LatestFirmwareVersion));

    public static string LastEventIDRetrieved => GetString(nameof(LastEventIDRetrieved));

    public static string Legend => GetString(nameof(Legend));

    public static string List => GetString(nameof(List));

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

    /// <summary>
    /// A string literal instead of nameof, so renaming this property would leave the key as
    /// "Logout".
    /// </summary>
    public static string Logout => GetString("Logout");

    public static string Logs => GetString(nameof(Logs));

    public static string Loopback => GetString(nameof(Loopback));

    public static string LowVoltage => GetString(nameof(LowVoltage));

    public static string MACAddress => GetString(nameof(MACAddress));

    public static string MachineTranslated => GetString(nameof(MachineTranslated));

    public static string MACUnknown => GetString(nameof(MACUnknown));

    public static string MACUnknownFlagged => GetString(nameof(MACUnknownFlagged));

    public static string Managed => GetString(nameof(Managed));

    public static string ManagedStatusFailed => GetString(nameof(ManagedStatusFailed));

    public static string MaxRetryInterval => GetString(nameof(MaxRetryInterval));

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

    public static string NetworkInfo => GetString(nameof(NetworkInfo));

    public static string NetworkInfoFailed => GetString(nameof(NetworkInfoFailed));

    public static string NetworkInfoNotLoaded => GetString(nameof(NetworkInfoNotLoaded));

    public static string NetworkInfoRefreshed => GetString(nameof(NetworkInfoRefreshed));

    public static string NetworkInfoSet => GetString(nameof(NetworkInfoSet));

    public static string NetworkInfo_Save => GetString(nameof(NetworkInfo_Save));

    public static string NewestEventIndex => GetString(nameof(NewestEventIndex));

    public static string No => GetString(nameof(No));

    public static string NoCommandSelected => GetString(nameof(NoCommandSelected));

    public static string NoCommandReponseForDevice => GetString(nameof(NoCommandReponseForDevice));

    public static string NoDevicesDiscovered => GetString(nameof(NoDevicesDiscovered));

    public static string NoDeviceSelected => GetString(nameof(NoDeviceSelected));

    public static string NoDevicesToFind => GetString(nameof(NoDevicesToFind));

    public static string NoDNSServerFound => GetString(nameof(NoDNSServerFound));

    public static string NoInstructions => GetString(nameof(NoInstructions));

    public static string None => GetString(nameof(None));

    public static string NotAvailable => GetString(nameof(NotAvailable));

    public static string Notes => GetString(nameof(Notes));

    public static string NotRespondingREST => GetString(nameof(NotRespondingREST));

    public static string NotRespondingTCP => GetString(nameof(NotRespondingTCP));

    public static string NotRespondingRESTandTCP => GetString(nameof(NotRespondingRESTandTCP));

    public static string NumCards => GetString(nameof(NumCards));

    public static string NumDeviceToFind => GetString(nameof(NumDeviceToFind));

    public static string NumDevicesToFind => GetString(nameof(NumDevicesToFind));

    public static string NumHolidays => GetString(nameof(NumHolidays));

    public static string NumPriorEvents => GetString(nameof(NumPriorEvents));

    public static string NumPrivGroups => GetString(nameof(NumPrivGroups));

    public static string NumWiegand => GetString(nameof(NumWiegand));

    public static string NumScheds => GetString(nameof(NumScheds));

    /// <summary>
    /// The OB_ retry properties have no resource keys of their own; each returns another property's
    /// value, so its text comes from the Wait5, WaitRandom or WaitIncreasing entries.
    /// </summary>
    public static string OB_RETRY_WAIT_SECONDS_DEFAULT => Wait5; // I know, a little weird, but it reflects the value of the class property being replaced

    public static string OB_RETRY_WAIT_SECONDS_RANDOM => WaitRandom;

    public static string OB_RETRY_WAIT_SECONDS_INCREASING => WaitIncreasing;

    /// <summary>
    /// The OB_SM_ state names forward to resource-backed properties. A state name held as text can
    /// therefore be resolved through GetStringFromName; "OB_SM_HAVEIP", for example, yields the
    /// HaveIPAddress text as long as no resource uses the key "OB_SM_HAVEIP".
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
    /// Unknown is the const "UNKNOWN", not a lookup, so OB_SM_UNKNOWN and OB_TARGET_UNKNOWN return
    /// that literal in every culture.
    /// </summary>
    public static string OB_SM_UNKNOWN => Unknown;

    public static string OB_TARGET_UNKNOWN => Unknown;

    public static string OB_TARGET_INITIALIZE => Initialize;

    /// <summary>
    /// The OB_TARGET_ aliases map onto the CUS_, GARBENIA_ and PS_ families, each with Init,
    /// Connecting and Connected entries, so all three targets report the same three stages.
    /// </summary>
    public static string OB_TARGET_CERT_UPDATE_SERVER_CONNECTED => CUS_Connected;

    public static string OB_TARGET_CERT_UPDATE_SERVER_CONNECTING => CUS_Connecting;

    public static string OB_TARGET_CERT_UPDATE_SERVER_INIT => CUS_Init;

    public static string OB_TARGET_IA_CONNECTED => GARBENIA_Connected;

    public static string OB_TARGET_IA_CONNECTING => GARBENIA_Connecting;

    public static string OB_TARGET_IA_INIT => GARBENIA_Init;

    public static string OB_TARGET_PROVISIONING_SERVER_CONNECTED => PS_Connected;

    public static string OB_TARGET_PROVISIONING_SERVER_CONNECTING => PS_Connecting;

    public static string OB_TARGET_PROVISIONING_SERVER_INIT => PS_Init;

    public static string OBSocketID => GetString(nameof(OBSocketID));

    public static string OBStatus => GetString(nameof(OBStatus));

    /// <summary>
    /// The key is OBSTargetState, with an S after OB; Label_OBTargetState reads this property, so
    /// the label and the resource entry both depend on that spelling.
    /// </summary>
    public static string OBSTargetState => GetString(nameof(OBSTargetState));

    public static string OBTimer => GetString(nameof(OBTimer));

    /// <summary>
    /// Each Label_ property joins a text property and Colon, doing two lookups on every read. If
    /// AllowSearchingEntireNetwork resolves to "Search entire network" and Colon to ":", the label
    /// reads "Search entire network:".
    /// </summary>
    public static string Label_AllowSearchingEntireNetwork => AllowSearchingEntireNetwork + Colon;

    public static string Label_AvailableFWVersion => AvailableFWVersion + Colon;

    public static string Label_AvailableCertificates => AvailableCertificates + Colon;

    public static string Label_Body => Body + Colon;

    public static string Label_BypassCertServer => BypassCertServer + Colon;

    /// <summary>
    /// Has no colon. The BypassLogin text is wrapped in the Debug_Start and Debug_End markers so
    /// that the button reads as a debug-only control.
    /// </summary>
    public static string Label_BypassLoginButton => Debug_Start + BypassLogin + Debug_End;

    public static string Label_Commands => Commands + Colon;

    public static string Label_CurrentTick => CurrentTick + Colon;

    public static string Label_CustomerSiteId => CustomerSiteId + Colon;

    public static string Label_DevicePassword32 => DevicePassword32 + Colon;

    public static string Label_DevicePasswordPlus => DevicePasswordPlus + Colon;

    public static string Label_DeviceUserName => DeviceUserName + Colon;

    /// <summary>
    /// Three parts: the fixed "DHCP " prefix, the Enabled text and the Colon text.
    /// </summary>
    public static string Label_DHCPEnabled => DHCPEnabled + Colon;

    public static string Label_Disabled => Disabled + Colon;

    public static string Label_DNSServer => DNSServer + Colon;

    public static string Label_EndAddress => EndAddress + Colon;

    public static string Label_Firmware => Firmware + Colon;

    public static string Label_FullLogging => FullLogging + Colon;

    public static string Label_DetailedExceptionLogging => DetailedExceptionLogging + Colon;

    public static string Label_Gateway => Gateway + Colon;

    public static string Label_HostIP => HostIP + Colon;

    public static string Label_HostPort => HostPort + Colon;

    public static string Label_ZensaVexion => ZensaVexion + Colon;

    public static string Label_InputRefreshFrequency => InputRefreshFrequency + Colon;

    public static string Label_IPAddress => IPAddress + Colon;

    public static string Label_Language => Language + Colon;

    public static string Label_MACAddress => MACAddress + Colon;

    public static string Label_MaxRetryInterval => MaxRetryInterval + Colon;

    public static string Label_Notes => Notes + Colon;

    public static string Label_NumPriorEvents => NumPriorEvents + Colon;

    public static string Label_OBSocketID => OBSocketID + Colon;

    public static string Label_OBStatus => OBStatus + Colon;

    public static string Label_OBTargetState => OBSTargetState + Colon;

    public static string Label_OBTimer => OBTimer + Colon;

    public static string Label_ParserConnected => ParserConnected + Colon;

    public static string Label_Password => Password + Colon;

    public static string Label_PrimaryAddress => PrimaryAddress + Colon;

    public static string Label_PrimaryAddressPortAbbr => PrimaryAddressPortAbbr + Colon;

    public static string Label_PrimaryAddressGARBENIA => PrimaryAddressGARBENIA + Colon;

    public static string Label_RefreshFrequency => RefreshFrequency + Colon;

    public static string Label_Response => Response + Colon;

    public static string Label_RetryCount => RetryCount + Colon;

    public static string Label_RetryInterval => RetryInterval + Colon;

    /// <summary>
    /// Joins RetryInterval, Milliseconds and Colon with no separator, so any spacing or brackets
    /// must be part of the Milliseconds text. With "Retry Interval", " (ms)" and ":", the result is
    /// "Retry Interval (ms):".
    /// </summary>
    public static string Label_RetryIntervalMS => RetryInterval + Milliseconds + Colon;

    public static string Label_RememberDiscovered => RememberDiscovered + Colon;

    public static string Label_SecondaryAddress => SecondaryAddress + Colon;

    public static string Label_SecondaryAddressGARBENIA => SecondaryAddressGARBENIA + Colon;

    public static string Label_SecondaryAddressPort => SecondaryAddressPort + Colon;

    public static string Label_SecondaryAddressPortAbbr => SecondaryAddressPortAbbr + Colon;

    public static string Label_SelectNetwork => SelectNetwork + Colon;

    public static string Label_SerialNumber => SerialNumber + Colon;

    /// <summary>
    /// SSL is a const, so only the colon in this label varies by culture.
    /// </summary>
    public static string Label_SSL => SSL + Colon;

    public static string Label_StartAddress => StartAddress + Colon;

    public static string Label_SubnetMask => SubnetMask + Colon;

    /// <summary>
    /// Uses the literal "URL", which is the same text as the URL and Url constants; only the colon
    /// is looked up.
    /// </summary>
    public static string Label_URL => "URL" + Colon;

    public static string Label_URLToGARBENIA => URLToGARBENIA + Colon;

    public static string Label_Username => Username + Colon;

    public static string Label_UsingPrimaryAddr => UsingPrimaryAddr + Colon;

    public static string OK => GetString(nameof(OK));

    public static string OutputOverridden => GetString(nameof(OutputOverridden));

    public static string OutputUnoverridden => GetString(nameof(OutputUnoverridden));

    public static string Outputs => GetString(nameof(Outputs));

    public static string OverrideCloudURL => GetString(nameof(OverrideCloudURL));

    public static string OverrideDisabled => GetString(nameof(OverrideDisabled));

    /// <summary>
    /// Page descriptions have their own keys, while the page titles below reuse existing properties
    /// and add no new resource entries.
    /// </summary>
    public static string PageDesc_BulkSendOutbound => GetString(nameof(PageDesc_BulkSendOutbound));

    public static string PageDesc_Certificate => GetString(nameof(PageDesc_Certificate));

    public static string PageDesc_DeviceDetail => GetString(nameof(PageDesc_DeviceDetail));

    public static string PageDesc_DeviceInspection => GetString(nameof(PageDesc_DeviceInspection));

    public static string PageDesc_DeviceList => GetString(nameof(PageDesc_DeviceList));

    public static string PageDesc_DeviceStatus => GetString(nameof(PageDesc_DeviceStatus));

    public static string PageDesc_Discover => GetString(nameof(PageDesc_Discover));

    public static string PageDesc_Diagnostics => GetString(nameof(PageDesc_Diagnostics));

    public static string PageDesc_Events => GetString(nameof(PageDesc_Events));

    public static string PageDesc_Firmware => GetString(nameof(PageDesc_Firmware));
    public static string PageDesc_HostedConfig => GetString(nameof(PageDesc_HostedConfig));
    public static string PageDesc_Inputs => GetString(nameof(PageDesc_Inputs));
    public static string PageDesc_Login => GetString(nameof(PageDesc_Login));    

    public static string PageDesc_Logs => GetString(nameof(PageDesc_Logs));

    public static string PageDesc_NetworkInfo => GetString(nameof(PageDesc_NetworkInfo));

    public static string PageDesc_Settings => GetString(nameof(PageDesc_Settings));

    public static string PageDesc_DeviceResponses => GetString(nameof(PageDesc_DeviceResponses));

    /// <summary>
    /// Some titles forward to properties with different names: Certificate to
    /// UpdateClientCertificate, Firmware to UpdateFirmware, Inputs to InputsOutputs and
    /// DeviceDetail to DeviceInformation. Changing any of those entries also changes the matching
    /// title.
    /// </summary>
    public static string PageTitle_BulkSendOutbound => BulkSendOutbound;

    public static string PageTitle_Certificate => UpdateClientCertificate;

    public static string PageTitle_DeviceInspection => DeviceInspection;

    public static string PageTitle_DeviceDetail => DeviceInformation;

    public static string PageTitle_DeviceList => DeviceList;

    public static string PageTitle_DeviceStatus => DeviceStatus;


    public static string PageTitle_Diagnostics => Diagnostics;

    public static string PageTitle_Discover => Discover;

    public static string PageTitle_Events => Events;

    public static string PageTitle_Firmware => UpdateFirmware;

    public static string PageTitle_HostedConfig => HostedConfiguration;

    public static string PageTitle_Inputs => InputsOutputs;

    public static string PageTitle_Login => Login;

    public static string PageTitle_Logs => Logs;

    public static string PageTitle_NetworkInfo => NetworkInfo;

    public static string PageTitle_Settings => Settings;

    public static string ParserConnected => GetString(nameof(ParserConnected));

    public static string ParsingLogData => GetString(nameof(ParsingLogData));

    public static string Password => GetString(nameof(Password));

    public static string PasswordChanged => GetString(nameof(PasswordChanged));

    public static string PasswordInvalid => GetString(nameof(PasswordInvalid));

    public static string PingFailed => GetString(nameof(PingFailed));

    public static string PingRequest_Negative => GetString(nameof(PingRequest_Negative));

    public static string PingRequest_Positive => GetString(nameof(PingRequest_Positive));

    public static string PingUnreachable => GetString(nameof(PingUnreachable));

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

    public static string PrimaryAddress => GetString(nameof(PrimaryAddress));

    public static string PrimaryAddressGARBENIA => GetString(nameof(PrimaryAddressGARBENIA));

    public static string PrimaryAddressPort => GetString(nameof(PrimaryAddressPort));

    public static string PrimaryAddressPortAbbr => GetString(nameof(PrimaryAddressPortAbbr));

    /// <summary>
    /// Reuses the PrimaryAddress key and appends the literal " SSL", which is not localized. It is
    /// separate from Details_PrimaryAddressSSL, which has its own key.
    /// </summary>
    public static string PrimaryAddressSSL => GetString(nameof(PrimaryAddress)) + " SSL";

    public static string ProvServerInfo => GetString(nameof(ProvServerInfo));

    public static string PS_Connected => GetString(nameof(PS_Connected));

    public static string PS_Connecting => GetString(nameof(PS_Connecting));

    public static string PS_Init => GetString(nameof(PS_Init));

    public static string Query => GetString(nameof(Query));

    public static string QueryingIP => GetString(nameof(QueryingIP));

    public static string QueryFailed => GetString(nameof(QueryFailed));

    public static string ReaderMissing => GetString(nameof(ReaderMissing));

    public static string ReaderOnline => GetString(nameof(ReaderOnline));

    public static string ReaderServiceUndefined => GetString(nameof(ReaderServiceUndefined));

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

    public static string ResolvingMAC => GetString(nameof(ResolvingMAC));

    public static string Response => GetString(nameof(Response));

    public static string ResponseIsInvalid => GetString(nameof(ResponseIsInvalid));

    public static string REST_Commands => GetString(nameof(REST_Commands));

    public static string Retry => GetString(nameof(Retry));

    public static string RetryCount => GetString(nameof(RetryCount));

    public static string RetryInterval => GetString(nameof(RetryInterval));

    public static string RevertToSched => GetString(nameof(RevertToSched));

    public static string RevokeCert => GetString(nameof(RevokeCert));

    public static string Role => GetString(nameof(Role));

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
    /// Built the same way as PrimaryAddressSSL: the SecondaryAddress text plus a fixed " SSL".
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

    public static string Settings => GetString(nameof(Settings));

    public static string SetWebUser => GetString(nameof(SetWebUser));

    public static string SimulatedTrigger => GetString(nameof(SimulatedTrigger));

    public static string SinglePointStatus => GetString(nameof(SinglePointStatus));

    public static string SiteCode => GetString(nameof(SiteCode));

    public static string SocketObtained => GetString(nameof(SocketObtained));

    public static string SSLNotEstablished => GetString(nameof(SSLNotEstablished));

    public static string StartAddress => GetString(nameof(StartAddress));

    public static string Start => GetString(nameof(Start));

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

    public static string TCP_Commands => GetString(nameof(TCP_Commands));

    public static string TestConnection => GetString(nameof(TestConnection));

    public static string ToggleBuzzer => GetString(nameof(ToggleBuzzer));
    public static string ToggleBuzzerOn => GetString(nameof(ToggleBuzzerOn));
    public static string ToggleBuzzerOff => GetString(nameof(ToggleBuzzerOff));

    public static string TogglingPoint => GetString(nameof(TogglingPoint));

    public static string True => GetString(nameof(True));

    public static string UnableToDownloadCertificate => GetString(nameof(UnableToDownloadCertificate));

    public static string UnableToDownloadFirmware => GetString(nameof(UnableToDownloadFirmware));

    public static string UnableToLoadNetwork => GetString(nameof(UnableToLoadNetwork));

    public static string UnableToParse_Login => GetString(nameof(UnableToParse_Login));

    public static string UnableToRetrieveEvent => GetString(nameof(UnableToRetrieveEvent));

    public static string UnableToRetrieveFile => GetString(nameof(UnableToRetrieveFile));

    public static string Unauthorized => GetString(nameof(Unauthorized));

    public static string UnauthorizedDeviceCredentials => GetString(nameof(UnauthorizedDeviceCredentials));

    public static string Undetermined => GetString(nameof(Undetermined));

    public static string UnknownMACAddress => GetString(nameof(UnknownMACAddress));

    public static string Unlock => GetString(nameof(Unlock));

    public static string UnlockDoor => GetString(nameof(UnlockDoor));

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

    public static string UnsupportedHTTPMethod => GetString(nameof(UnsupportedHTTPMethod));

    public static string ValueCannotBeBlank => GetString(nameof(ValueCannotBeBlank));

    public static string ValueCannotBeBlankWith32s => GetString(nameof(ValueCannotBeBlankWith32s));

    public static string ValueGreaterThan => GetString(nameof(ValueGreaterThan));

    public static string ValueInvalid => GetString(nameof(ValueInvalid));

    public static string ValueInvalidWValue => GetString(nameof(ValueInvalidWValue));

    public static string ValueNonZero => GetString(nameof(ValueNonZero));

    public static string ValueNotAValidIPAddress => GetString(nameof(ValueNotAValidIPAddress));

    public static string ValueNotInNetworkFamily => GetString(nameof(ValueNotInNetworkFamily));

    public static string ValueNotInRange => GetString(nameof(ValueNotInRange));

    public static string ValueStartGreaterThanEnd => GetString(nameof(ValueStartGreaterThanEnd));

    public static string Version => GetString(nameof(Version));

    public static string ViewLogs => GetString(nameof(ViewLogs));

    public static string VigilStarted => GetString(nameof(VigilStarted));

    public static string VoltageNormal => GetString(nameof(VoltageNormal));

    /// <summary>
    /// Wait5, WaitRandom and WaitIncreasing also supply the values of the three
    /// OB_RETRY_WAIT_SECONDS_ properties.
    /// </summary>
    public static string Wait5 => GetString(nameof(Wait5));

    public static string WaitingReflash => GetString(nameof(WaitingReflash));

    public static string WaitRandom => GetString(nameof(WaitRandom));

    public static string WaitIncreasing => GetString(nameof(WaitIncreasing));

    public static string WantReflash => GetString(nameof(WantReflash));

    public static string WantRefresh => GetString(nameof(WantRefresh));

    public static string WebEnabled => GetString(nameof(WebEnabled));

    public static string WebFile_32 => GetString(nameof(WebFile_32));

    public static string WebFile_Plus => GetString(nameof(WebFile_Plus));

    // Special literals for the location/time logging 'followed by'
    public static string What => GetString(nameof(What));

    /// <summary>
    /// Like What, Where and Who, this is a plain lookup; any combination with other text happens in
    /// the callers.
    /// </summary>
    public static string When => GetString(nameof(When));

    public static string Where => GetString(nameof(Where));

    public static string Who => GetString(nameof(Who));

    public static string Yes => GetString(nameof(Yes));
    
    /// <summary>
    /// Reads embedded resources named Common.Library.UIStrings from the assembly that defines
    /// UIStrings, so that base name must match the embedded resource's manifest name. The field is
    /// assigned during type initialization, before GetString first reads it. A wrong base name is
    /// not reported here: it surfaces on the first lookup, as a MissingManifestResourceException
    /// from GetString.
    /// </summary>
    private static readonly System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("Common.Library.UIStrings", typeof(UIStrings).Assembly);
    #endregion Resource accessors
}
