namespace Connect.Models.Firmware;

/// <summary>
/// Certificate files in the firmware update
/// </summary>
public sealed class CertificateUpdate : UpdateRecord
{

}
