/*
 * Request body naming one certificate slot by integer index, defaulting to zero.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class CertificateIndex
{
	public int CertIndex { get; set; }

	public CertificateIndex()
	{
		CertIndex = 0;
	}
}
