using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;

namespace Connect.Models.Entities;

/// <summary>
/// The points a device holds, by point id, and where its driver point puts each input and output.
/// </summary>
public sealed class PointEngine : Dictionary<int, IBasePoint>
{
	/// <summary>
	/// The point id of each input and output; until the driver point is read, the driver's defaults.
	/// </summary>
	public Dictionary<InputType, int> IOPoints { get; } = Enum.GetValues<InputType>().ToDictionary(t => t, t => (int)t);

	public bool HasPoints => Count > 0;

	/// <summary>
	/// Unlike Dictionary.Add(key, value), a point whose id is already held replaces the old one
	/// instead of throwing.
	/// </summary>
	public void Add(IBasePoint point) => this[point.PointId] = point;

	public void AddRange(IEnumerable<IBasePoint> points)
	{
		foreach (IBasePoint point in points)
			Add(point);
	}

	/// <summary>
	/// Gets a point by its id, or an empty point when the device has none with that id.
	/// </summary>
	public IBasePoint GetPoint(int pointId) => TryGetValue(pointId, out IBasePoint? point) ? point : new BasePoint(true);

	/// <summary>
	/// IOPoints holds every defined InputType from the start, so this throws only for a value
	/// outside the enum.
	/// </summary>
	public int PointId(InputType inputType) => IOPoints[inputType];

	/// <summary>
	/// Reads the input and output point ids from the driver point.
	/// </summary>
	public void UpdateInputsFromDriver()
	{
		// A missing driver point comes back as an empty BasePoint, which fails this test, so the
		// defaults stay.
		if (GetPoint(DriverPoint.DefaultId) is not DriverPoint driver)
			return;

		// Only these eleven entries are overwritten; any other InputType keeps its default.
		IOPoints[InputType.IN1] = driver.IN1;
		IOPoints[InputType.IN2] = driver.IN2;
		IOPoints[InputType.IN3] = driver.IN3;
		IOPoints[InputType.IN4] = driver.IN4;
		IOPoints[InputType.TPR] = driver.TPR;
		IOPoints[InputType.OC1] = driver.OC1;
		IOPoints[InputType.OC2] = driver.OC2;
		IOPoints[InputType.RLY] = driver.RLY;
		IOPoints[InputType.BUZ] = driver.BUZ;
		IOPoints[InputType.OC3] = driver.OC3;
		IOPoints[InputType.OC4] = driver.OC4;
	}
}
