using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an output point in the system.
    /// </summary>
    public class OutputPoint : BasePoint
    {
        /// <summary>
        /// Same masks as PointFlag below; keep both in step.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets the output subscriber list.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputSubscriberList")]
        public int OutputSubscriberList { get; set; } = 0;

        /// <summary>
        /// Gets or sets the output publisher list.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputPublisherList")]
        public int OutputPublisherList { get; set; } = 0;

        /// <summary>
        /// Gets or sets the output operation mode.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputOperationMode")]
        public int OutputOperationMode { get; set; } = 0;

        /// <summary>
        /// Gets or sets the output operation delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputOperationDelay")]
        public int OutputOperationDelay { get; set; } = 0;

        /// <summary>
        /// Gets or sets the output point number.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("outputPointNo")]
        public int OutputPointNo { get; set; } = 0;

        /// <summary>
        /// Gets or sets the floor number.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("floorNumber")]
        public int FloorNumber { get; set; } = 0;

        /// <summary>
        /// Initializes a new instance of the OutputPoint class.
        /// </summary>
        public OutputPoint()
        {
            // System.Text.Json runs this constructor when deserializing, so absent properties keep
            // these values. OutputOperationMode and OutputPointNo rely on their initializers of 0.
            PointType = "LOCALOUTPUT";
            Description = "Output";
            PointFlag = (int)(PointFlagMasks.POINTFORCE_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            OutputOperationDelay = 0;
            OutputSubscriberList = 0;
            OutputPublisherList = 0;
            FloorNumber = 0;
        }

        /// <summary>
        /// Initializes a new instance of the OutputPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="offset">The point reference number.</param>
        /// <param name="driver">The driver ID.</param>
        /// <param name="mode">The output operation mode.</param>
        /// <param name="number">The output point number.</param>
        public OutputPoint(int index,
                            int offset,
                            int driver,
                            OutputMode mode,
                            int number) : this()
        {
            PointId = Index = index;
            // offset goes into PointRefNo and driver into PointDriver. These are positional ints,
            // so a swap still compiles.
            PointRefNo = offset;
            PointDriver = driver;
            // The enum value is narrowed to 16 bits before being stored in the int property.
            OutputOperationMode = (UInt16)mode;
            OutputPointNo = number;
        }

        /// <summary>
        /// Initializes a new instance of the OutputPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="offset">The point reference number.</param>
        /// <param name="driver">The driver ID.</param>
        /// <param name="mode">The output operation mode.</param>
        /// <param name="publisherPointId">The publisher point ID.</param>
        /// <param name="number">The output point number.</param>
        public OutputPoint(int index,
                            int offset,
                            int driver,
                            OutputMode mode,
                            int publisherPointId,
                            int number) : this(index,
                                                    offset,
                                                    driver,
                                                    mode,
                                                    number)
        {
            // Runs after the five-argument constructor and this(). publisherPointId sits before
            // number, so the two overloads differ only by argument count. OutputSubscriberList
            // stays 0 from either overload.
            OutputPublisherList = publisherPointId;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, OutputSubscriberList: {OutputSubscriberList}, OutputPublisherList: {OutputPublisherList}, OutputOperationMode: {OutputOperationMode}, OutputOperationDelay: {OutputOperationDelay}, OutputPointNo: {OutputPointNo}, FloorNumber: {FloorNumber}";
        }
    }
}
