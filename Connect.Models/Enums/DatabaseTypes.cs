namespace Connect.Models.Enums;

/// <summary>
/// enumerates the eof databases for transfer
/// </summary>
public enum DatabaseTypes : byte
{
    /// <summary>
    /// NOT_SET (0) - starting value
    /// </summary>
    NOT_SET = 0, // starting value
    /// <summary>
    /// POINTS (0) - in firmware
    /// </summary>
    POINTS = 0,
    /// <summary>
    /// CARD_INDEX (1) - in firmware
    /// </summary>
    CARD_INDEX = 1,
    /// <summary>
    /// CARDINDEX (1) - in firmware
    /// </summary>
    CARDINDEX = 1,
    /// <summary>
    /// CARD_INFO (2) - in firmware
    /// </summary>
    CARD_INFO = 2,
    /// <summary>
    /// CARDINFO (2) - in firmware
    /// </summary>
    CARDINFO = 2,
    /// <summary>
    /// WIEGAND (3) - in firmware
    /// </summary>
    WIEGAND = 3,
    /// <summary>
    /// HOLIDAY (4) - in firmware
    /// </summary>
    HOLIDAY = 4,
    /// <summary>
    /// SCHEDULE_INDEX (5) - in firmware
    /// </summary>
    SCHEDULE_INDEX = 5,
    /// <summary>
    /// SCHEDINDEX (5) - in firmware
    /// </summary>
    SCHEDINDEX = 5,
    /// <summary>
    /// SCHEDULE (6) - in firmware
    /// </summary>
    SCHEDULE = 6,
    /// <summary>
    /// SCHED (6) - in firmware
    /// </summary>
    SCHED = 6,
    /// <summary>
    /// USER_GROUP (7) - in firmware
    /// </summary>
    USER_GROUP = 7,
    /// <summary>
    /// USERGROUP (7) - in firmware
    /// </summary>
    USERGROUP = 7,
    /// <summary>
    /// EVENT_LOG (8) - in firmware
    /// </summary>
    EVENT_LOG = 8,
    /// <summary>
    /// EVENTLOG (8) - in firmware
    /// </summary>
    EVENTLOG = 8,
    /// <summary>
    /// CALENDAR (9) - in firmware
    /// </summary>
    CALENDAR = 9,
    /// <summary>
    /// DEVICES (10) - in firmware
    /// </summary>
    DEVICES = 10
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
