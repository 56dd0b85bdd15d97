using Connect.Models.TCP;

namespace Connect.Models.Entities;

/// <summary>
/// The status bits of a point, as a controller reports them (see <see cref="CmdPointStatus"/>).
/// </summary>
public sealed class PointStatus
{
	/// <summary>
	/// Raw status byte. Each flag below is tested against its own CmdPointStatus mask,
	/// independently of the others.
	/// </summary>
	public byte Bits { get; set; }

	public bool FinalValue => (Bits & CmdPointStatus.FINAL_VALUE) != 0;

	public bool OverrideValue => (Bits & CmdPointStatus.OVERRIDE_VALUE) != 0;

	public bool OverrideFlag => (Bits & CmdPointStatus.OVERRIDE_FLAG) != 0;

	public PointStatus() { }

	public PointStatus(byte status) => Bits = status;
}
