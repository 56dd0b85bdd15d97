namespace Connect.Models.Entities;

/// <summary>
///     Creates a structured call for the device and responses
/// </summary>
public sealed class TCPCall : BaseCall
{
}
