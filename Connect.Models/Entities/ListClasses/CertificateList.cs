namespace Connect.Models.Entities.ListClasses;

public sealed class CertificateList : List<CertificateFile>
{
	#region Public Methods

	/// <summary>
	///     Converts a JSON string into a CertificateList object.
	/// </summary>
	public static CertificateList Deserialize(string json)
	{
		// Null, empty or malformed JSON and a JSON null all yield an empty list. Callers cannot
		// tell a parse failure from having no certificates.
		if (string.IsNullOrEmpty(json)) return [];
		try
		{
			return JsonSerializer.Deserialize(json, JSONContext.CertificateJsonContext.Default.CertificateList) ?? [];
		}
		catch
		{
			return [];
		}
	}

	/// <summary>
	///     Converts a CertificateList object into a JSON string.
	/// </summary>
	public static string Serialize(CertificateList data)
	{
		return JsonSerializer.Serialize(data, JSONContext.CertificateJsonContext.Default.CertificateList);
	}

	#endregion Public Methods
}
