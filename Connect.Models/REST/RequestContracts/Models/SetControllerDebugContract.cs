/*
 * Debug settings request that adds an encryption type and optional key bytes to the shared debug
 * fields, serialized through its own generated JSON context; the key starts null.
 */
using Connect.Library;
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.RequestContracts.Models;

public sealed class SetControllerDebugContract : ControllerDebugContract
{
	public int EncryptionType { get; set; }
	public IEnumerable<byte>? EncryptionKey { get; set; }

	public SetControllerDebugContract()
	{
		EncryptionType = 0;
		EncryptionKey = null;
	}

	public static string Serialize( SetControllerDebugContract data ) => JsonSerializer.Serialize( data, SetControllerDebugContractJsonContext.Default.SetControllerDebugContract );
}
