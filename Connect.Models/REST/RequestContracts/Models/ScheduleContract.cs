/*
 * Request body for a schedule: its id, description and the list of time spans it covers.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts.Models;

public sealed class ScheduleContract
{
	public int Id { get; set; }
	public string Description { get; set; }
	public List<SpansContract> Spans { get; set; }

	public ScheduleContract()
	{
		Id = 0;
		Description = string.Empty;
		Spans = new List<SpansContract>();
	}
}
