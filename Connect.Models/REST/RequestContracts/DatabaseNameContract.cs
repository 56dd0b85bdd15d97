/*
 * Request body carrying a database name, initialised empty rather than null.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class DatabaseNameContract
{
	public string DatabaseName { get; set; }

	public DatabaseNameContract()
	{
		DatabaseName = string.Empty;
	}
}
