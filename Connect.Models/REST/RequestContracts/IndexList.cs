using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class IndexList
{
	public List<int> Indexes { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public IndexList()
	{
		// Empty list, not null, on a new instance.
		Indexes = new List<int>();
	}
}
