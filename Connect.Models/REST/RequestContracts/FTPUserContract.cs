/*
 * FTP credentials reuse the web user shape of user name and password unchanged.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class FTPUserContract : SetWebUserContract
{
	public FTPUserContract() : base() { }
}
