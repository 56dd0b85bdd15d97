/*
 * Request body with public key details and a pass phrase for firmware download; every member
 * starts at zero or empty, never null.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class FirmwareDownloadEncryptionInformation
{
	public int PublicKeyPrefix { get; set; }
	public int PublicKeySize { get; set; }
	public int[] PublicKey { get; set; }
	public string PassPhrase { get; set; }

	public FirmwareDownloadEncryptionInformation()
	{
		PublicKeyPrefix = 0;
		PublicKeySize = 0;
		PublicKey = Array.Empty<int>();
		PassPhrase = string.Empty;
	}
}
