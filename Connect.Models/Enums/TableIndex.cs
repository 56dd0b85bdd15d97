namespace Connect.Models.Enums;

/// <summary>
/// enumerates the point/table indexes
/// </summary>
public enum TableIndex : byte
{
    /// <summary>
    /// Point (0)  - options 
    /// </summary>
    Point,
    /// <summary>
    /// CardholderIndex (1) - database 
    /// </summary>
    CardholderIndex,
    /// <summary>
    /// Cardholder (2) - database
    /// </summary>
    Cardholder,
    /// <summary>
    /// WiegandFormat (3) - database
    /// </summary>
    WiegandFormat,
    /// <summary>
    /// Holiday (4) - database
    /// </summary>
    Holiday,
    /// <summary>
    /// Schedule (5) - database
    /// </summary>
    Schedule,
    /// <summary>
    /// Range (6) - database
    /// </summary>
    Range,
    /// <summary>
    /// PrivilegeGroup (7) - database
    /// </summary>
    PrivilegeGroup,
    /// <summary>
    /// EventLog (8) - database
    /// </summary>
    EventLog,
    /// <summary>
    /// Calendar (9) - database - not used at this time
    /// </summary>
    Calendar,
    /// <summary>
    /// DeviceAddress (10) - database - not used at this time
    /// </summary>
    DeviceAddress
}
