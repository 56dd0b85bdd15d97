using Connect.Library;
using Connect.Models.Entities.ListClasses;
using System.Runtime.CompilerServices;

namespace Connect.Models.TCP;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
/// <summary>
/// Byte-backed, so every value must fit in one byte. Zero is Unknown, which is what an unset field
/// holds.
/// </summary>
public enum BoardType : byte
{
    Unknown = 0,
    Microchip18F = 1,
    Microchip30F = 2,
    EIDCPlusBoard = 3,
}

/// <summary>
/// Byte-backed as well. Zero is Unknown, the value of an unset field.
/// </summary>
public enum DeviceType : byte
{
    Unknown = 0,
    Physical = 1,
    Virtual = 2
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member

/// <summary>
/// Interface that defines the properties of an update (Update Custom Profile or Insert Custom Profile) message.
/// </summary>
public interface IUpdateRecord
{
    /// <summary>
    /// The confirmation code for the message
    /// </summary>
    byte ConfirmationCode { get; set; }
    /// <summary>
    /// The (byte[]) record segment of the tcp message's payload as a specific record type as a Json string.
    /// Note: may need Connect.Library.Type_Ext.ToBytes() extension function to convert string to it's bytes.
    /// </summary>
    string Data { get; }
    /// <summary>
    /// The name of the command the message is carrying.
    /// </summary>
    string Command { get; }
    /// <summary>
    /// The first record id the record segment contains.
    /// </summary>
    ushort RecordID { get; }
}
