/*
 * Request body that wraps one database entry, created up front so it is never null before
 * serialization.
 */
using Connect.Library;
using Connect.Models.REST.CommonModels;

namespace Connect.Models.REST.RequestContracts;

public sealed class AddDatabaseContract
{
	public DatabaseEntry DatabaseEntry { get; set; }

	public AddDatabaseContract()
	{
		DatabaseEntry = new DatabaseEntry();
	}
}
