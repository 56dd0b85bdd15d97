using Connect.Library;

namespace Connect.Models.REST.Response.Models;

public sealed class EventQueueInfo : CommonBase
{
	/// <summary>
	/// Index of the most recent event in the log (0-255).
	/// </summary>
	public int NewestIndex { get; set; }

	/// <summary>
	/// Index of the oldest event in the log (0-255).
	/// </summary>
	public int OldestIndex { get; set; }

	/// <summary>
	/// Total number of events in the system.
	/// </summary>
	public int NumberOfEvents { get; set; }

	/// <summary>
	/// Public Parameterless Constructor
	/// </summary>
	public EventQueueInfo()
	{
		NewestIndex = 0;
		OldestIndex = 0;
		NumberOfEvents = 0;
	}

	/// <summary>
	/// Public Constructor
	/// </summary>
	public EventQueueInfo( int newestIndex, int oldestIndex, int numberOfEvents ) : this()
	{
		// this() runs first, and then these values replace the zero defaults.
		NewestIndex = newestIndex;
		OldestIndex = oldestIndex;
		NumberOfEvents = numberOfEvents;
	}

	/// <summary>
	/// Public Constructor that takes isEmpty
	/// </summary>
	public EventQueueInfo( bool isEmpty ) : this()
	{
		IsEmpty = isEmpty;
	}

	/// <summary>
	/// When IsEmpty is set, this prints "Empty" and hides the counters. Otherwise it prints, for
	/// example, "NewestIndex: 5, OldestIndex: 0, NumberOfEvents: 6".
	/// </summary>
	public override string ToString() => IsEmpty ? "Empty" : $"NewestIndex: {NewestIndex}, OldestIndex: {OldestIndex}, NumberOfEvents: {NumberOfEvents}";

}
