using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

public sealed class DeviceIdContract
{
	#region Properties

	/// <summary>
	/// The DeviceId assigned to the device.
	/// </summary>
	[JsonPropertyName("deviceID")]
    public int Id { get; set; }

	/// <summary>
	/// Returns true if the Id is valid.
	/// </summary>
	public bool IsValid => Id != -1;
	#endregion Properties

	public DeviceIdContract()
    {
        // The default 0 counts as valid. Only -1 makes IsValid false.
        Id = 0;
    }

    public DeviceIdContract(int id)
    {
        Id = id;
    }

    /// <summary>
    /// Returns just the numeric id as text.
    /// </summary>
    public override string ToString()
    {
        return Id.ToString();
    }
}
