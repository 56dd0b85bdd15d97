/*
 * Request body that turns hosted mode on or off, off by default.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class HostedModeContract
{
	public bool Enable { get; set; }

	public HostedModeContract()
	{
		Enable = false;
	}
}
