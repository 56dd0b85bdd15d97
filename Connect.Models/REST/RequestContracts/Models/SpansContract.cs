/*
 * One time span of a schedule: start, end and day mask integers, all zero by default.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts.Models;

public sealed class SpansContract
{
	public int StartTime { get; set; }
	public int EndTime { get; set; }
	public int DayMask { get; set; }

	public SpansContract()
	{
		StartTime = 0;
		EndTime = 0;
		DayMask = 0;
	}
}
