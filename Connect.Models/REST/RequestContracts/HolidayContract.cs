/*
 * Request body for a holiday entry: group number, description and its dates as strings, all
 * initialised empty.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class HolidayContract
{
	public int Group { get; set; }
	public string Description { get; set; }
	public List<string> Dates { get; set; }

	public HolidayContract()
	{
		Group = 0;
		Description = string.Empty;
		Dates = new List<string>();
	}
}
