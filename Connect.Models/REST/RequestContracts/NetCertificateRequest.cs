/*
 * Request naming which certificate to download as a number, taken from a CertificateDownloadTypes
 * value or defaulting to 3, serialized through a generated JSON context.
 */
using Connect.Library;
using Connect.Models.Enums;
using Connect.Models.JSONContext;
using System.Text.Json;

namespace Connect.Models.REST.RequestContracts;

public sealed class NetCertificateRequest
{
	public int NetCertificate { get; set; }

	public NetCertificateRequest()
	{
		NetCertificate = 3;
	}

	public NetCertificateRequest( CertificateDownloadTypes certType )
	{
		// The cast to byte truncates the enum value to the range 0 to 255 before it is stored in
		// the int.
		NetCertificate = (byte)certType;
	}

	public static string Serialize( NetCertificateRequest data ) => JsonSerializer.Serialize( data, NetCertificateRequestJsonContext.Default.NetCertificateRequest );
}
