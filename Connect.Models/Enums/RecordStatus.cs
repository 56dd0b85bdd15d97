/*
 * Gives each record status a byte code: unallocated is zero, active one, deleted two.
 */
namespace Connect.Models.Enums;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
/// <summary>
/// enumerates the record status
/// </summary>
public enum RecordStatus : byte
{
    Unallocated = 0,
    Active = 1,
    Deleted = 2
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
