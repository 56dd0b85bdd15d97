/*
 * Request body carrying one certificate number, zero by default.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class NetCertificateContract
{
	public int NetCertificate { get; set; }

	public NetCertificateContract()
	{
		NetCertificate = 0;
	}
}
