/*
 * Request body selecting a run of cards by starting index and count, both starting at zero.
 */
using Connect.Library;

namespace Connect.Models.REST.RequestContracts;

public sealed class GetCardsContract
{
	public int StartIndex { get; set; }
	public int NumCards { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public GetCardsContract()
	{
		StartIndex = 0;
		NumCards = 0;
	}
}
