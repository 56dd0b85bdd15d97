/*
 * Gives each record type a byte code; the numbering skips 2 and 5.
 */
namespace Connect.Models.Enums;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
/// <summary>
/// enumerates the record types
/// </summary>
public enum RecordTypes : byte
{
    Points = 0,
    /// <summary>
    /// Implicitly 1.
    /// </summary>
    Cards,
    WiegandFormats = 3,
    Holidy = 4,
    Schedules = 6,
    /// <summary>
    /// Implicitly 7, following Schedules = 6.
    /// </summary>
    Privileges,
    Events,//8
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
