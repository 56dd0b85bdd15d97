/*
 * Defines the common JSON shape and defaults that every point model shares. Derived constructors
 * call base() first and then overwrite PointType, Description, PointFlag and PointTick, so the
 * values set here are only fallbacks. PointFlag and PointStatus are never set here, so they start
 * at 0.
 */
using System.Text.Json.Serialization;
using Connect.Models.REST.Interfaces;

namespace Connect.Models.REST.Points;

public class BasePoint : IBasePoint
{
    [JsonPropertyName("type")]
    public string PointType { get; set; }
    [JsonPropertyName("index")]
    public int Index { get; set; }
    [JsonPropertyName("recordInfo")]
    public int RecordInfo { get; set; }
    [JsonPropertyName("deviceId")]
    public int DeviceId { get; set; }
    [JsonPropertyName("pointId")]
    public int PointId { get; set; }
    [JsonPropertyName("pointRefNo")]
    public int PointRefNo { get; set; }
    [JsonPropertyName("pointDriver")]
    public int PointDriver { get; set; }
    [JsonPropertyName("iPointFlag")]
    public int PointFlag { get; set; }
    [JsonPropertyName("iPointStatus")]
    public int PointStatus { get; set; }
    [JsonPropertyName("iPointTick")]
    public int PointTick { get; set; }
    /// <summary>
    /// JsonIgnore keeps these two properties out of the serialized payload; they exist only on the
    /// in-memory object.
    /// </summary>
    [JsonIgnore]
    public string Description { get; set; }
    [JsonIgnore]
    public bool IsEmpty { get; set; }
    
    public BasePoint()
    {
        PointType = "BASEPOINT";
        RecordInfo = 1;

        PointDriver = 0;
        PointTick = 0;

        Description = string.Empty;
        
        // Each point starts with DeviceId 300 unless a caller changes it; no derived constructor
        // here overrides it.
        DeviceId = 300;
        IsEmpty = false;
    }
    
    /// <summary>
    /// Runs the full default constructor first, so an empty marker point still has every default
    /// and differs only in IsEmpty.
    /// </summary>
    public BasePoint(bool isEmpty) : this() => IsEmpty = isEmpty;

    /// <summary>
    /// Index, RecordInfo, Description and IsEmpty are left out, so two points that differ only in
    /// those look the same in this output.
    /// </summary>
    public override string ToString()
        => $"{PointType} - DeviceId: {DeviceId}, PointId: {PointId}, PointRefNo: {PointRefNo}, PointDriver: {PointDriver}, PointFlag: {PointFlag}, PointStatus: {PointStatus}, PointTick: {PointTick}";
}
