/*
 * Response holding a list of events, created empty so callers can add to it or iterate it at once.
 */
using Connect.Library;

namespace Connect.Models.REST.Response.Models;

public sealed class EventDataList
{
	public List<EventData> Events { get; set; }
	///<summary>
	/// Public Parameterless Constructor
	///</summary>
	public EventDataList()
	{
		Events = new List<EventData>();
	}
}
