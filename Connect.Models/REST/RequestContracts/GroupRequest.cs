/*
 * Request body for a range of groups; by default it asks for one group starting at index zero.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class GroupRequest
{
	public int StartGroup { get; set; }
	public int NumGroups { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public GroupRequest()
	{
		StartGroup = 0;
		NumGroups = 1;
	}
}
