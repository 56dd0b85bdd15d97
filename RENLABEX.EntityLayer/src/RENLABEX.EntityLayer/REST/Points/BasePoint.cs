using RENLABEX.EntityLayer.REST.Interfaces;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a base point in the system that all other points derive from.
    /// </summary>
    public class BasePoint : IBasePoint
    {
        /// <summary>
        /// Gets or sets the type of the point.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("type")]
        public string PointType { get; set; }
        
        /// <summary>
        /// Gets or sets the index of the point.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int Index { get; set; }
        
        /// <summary>
        /// Gets or sets the record information.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("recordInfo")]
        public int RecordInfo { get; set; }
        
        /// <summary>
        /// Gets or sets the device ID that the point is associated with.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("deviceId")]
        public int DeviceId { get; set; }
        
        /// <summary>
        /// Gets or sets the point ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("pointId")]
        public int PointId { get; set; }
        
        /// <summary>
        /// Gets or sets the point reference number.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("pointRefNo")]
        public int PointRefNo { get; set; }
        
        /// <summary>
        /// Gets or sets the point driver.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("pointDriver")]
        public int PointDriver { get; set; }
        
        /// <summary>
        /// Gets or sets the point flag.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("iPointFlag")]
        public int PointFlag { get; set; }

        /// <summary>
        /// Gets or sets the point status.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("iPointStatus")]
        public int PointStatus { get; set; }

        /// <summary>
        /// Gets or sets the point tick.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("iPointTick")]
        public int PointTick { get; set; }

        /// <summary>
        /// Gets or sets the description of the point.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string Description { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the point is empty.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsEmpty { get; set; }

        /// <summary>
        /// Initializes a new instance of the BasePoint class.
        /// </summary>
        public BasePoint()
        {
            // Runs before every derived constructor body, so derived classes overwrite PointType,
            // Description and PointTick after these defaults. The derived constructors here leave
            // RecordInfo at 1 and DeviceId at 300.
            PointType = "BASEPOINT";
            RecordInfo = 1;
            PointDriver = 0;
            PointTick = 0;
            // Description and IsEmpty carry JsonIgnore, so they never leave or enter through JSON
            // and only hold meaning in-process.
            Description = string.Empty;
            DeviceId = 300;   // 300 is the default device ID for pointdatabase
            IsEmpty = false;
        }

        /// <summary>
        /// Initializes a new instance of the BasePoint class that is marked as empty.
        /// </summary>
        /// <param name="isEmpty">Not evaluated; the point is always marked as empty.</param>
        public BasePoint(bool isEmpty) : this()
        {
            // Derived classes chain implicitly to BasePoint(), not to this overload, so their
            // instances have IsEmpty false unless it is set afterwards.
            IsEmpty = true;
        }
        

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Index, RecordInfo, Description and IsEmpty are left out. Derived overrides append
            // their own fields after this text.
            return $"{PointType} - DeviceId: {DeviceId}, PointId: {PointId}, PointRefNo: {PointRefNo}, PointDriver: {PointDriver}, PointFlag: {PointFlag}, PointStatus: {PointStatus}, PointTick: {PointTick}";
        }
    }
}
