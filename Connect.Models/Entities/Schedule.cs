/*
 * Holds a schedule's description, record ID and first range. Never (ID 0) and Always (ID 1) are
 * preset values.
 */
namespace Connect.Models.Entities;

/// <summary>
///     Defines the Schedule Entity
/// </summary>
public sealed class Schedule
{
	public string Description { get; set; }
	public ushort RecordID { get; set; }
   public ushort FirstRange { get; set; }

    public Schedule()
	{
		RecordID = 0;
		FirstRange = 0;
		Description = string.Empty;
	}

	/// <summary>
	/// Each access builds a new instance, so changing one does not affect later reads.
	/// </summary>
	public static Schedule Never => new()
	{
		Description = "Never",
		RecordID = 0,
		FirstRange = 0
	};

	public static Schedule Always => new()
	{
		Description = "Always",
		RecordID = 1,
		FirstRange = 1
	};

	public override string ToString()
	{
		return $"{Description} (ID: {RecordID})";
	}
}
