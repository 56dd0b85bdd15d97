using Connect.Library;

namespace Connect.Models.REST.Response.Models;

public sealed class DoorLockStatus
{
	/// <summary>
	/// The lock status
	/// </summary>
	public string Status { get; set; }

	/// <summary>
	/// The duration the lock is in that status
	/// </summary>
	public int Duration { get; set; }

	public DoorLockStatus()
	{
		Status = string.Empty;
		// Zero stays if the response omits the duration.
		Duration = 0;
	}
}
