/*
 * Response wrapping the status list for several points, created empty rather than null.
 */
using Connect.Library;
using Connect.Models.Entities.ListClasses;

namespace Connect.Models.REST.Response.Models;

public sealed class MultiplePointStatusList
{
	public IdStatusList Points { get; set; }

	public MultiplePointStatusList()
	{
		Points = new IdStatusList();
	}
}
