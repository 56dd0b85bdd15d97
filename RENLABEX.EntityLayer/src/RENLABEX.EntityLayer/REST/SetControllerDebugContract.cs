/*
 * Debug settings payload that adds an encryption key byte and encryption type text.
 */
namespace RENLABEX.EntityLayer.REST;

public class SetControllerDebugContract : ControllerDebugContract
{
    public byte EncryptionKey { get; set; }
    public string EncryptionType { get; set; } = string.Empty;
}
