using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents an input point in the system.
    /// </summary>
    public class InputPoint : BasePoint
    {
        /// <summary>
        /// Same masks as PointFlag below. Unlike the manager points, no INITIALTICK_MASK is set,
        /// and PointTick is 0.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets the input subscriber list.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputSubscriberList")]
        public int InputSubscriberList { get; set; } = 0;

        /// <summary>
        /// Gets or sets the input operation mode.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputOperationMode")]
        public int InputOperationMode { get; set; } = 0;

        /// <summary>
        /// Gets or sets the input short threshold.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputShortThreshold")]
        public int InputShortThreshold { get; set; } = 16;

        /// <summary>
        /// Gets or sets the input one resistor threshold.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputOneRThreshold")]
        public int InputOneRThreshold { get; set; } = 256;

        /// <summary>
        /// Gets or sets the input two resistor threshold.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputTwoRThreshold")]
        public int InputTwoRThreshold { get; set; } = 512;

        /// <summary>
        /// Gets or sets the input open threshold.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputOpenThreshold")]
        public int InputOpenThreshold { get; set; } = 896;

        /// <summary>
        /// Gets or sets the input point number.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputPointNo")]
        public int InputPointNo { get; set; } = 0;

        /// <summary>
        /// Gets or sets the input response time.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputResponseTime")]
        public int InputResponseTime { get; set; } = 0;

        /// <summary>
        /// Gets or sets the input hold time.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inputHoldTime")]
        public int InputHoldTime { get; set; } = 0;

        /// <summary>
        /// Gets or sets the inactivity report delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inactivityReportDelay")]
        public int InactivityReportDelay { get; set; } = 0;

        /// <summary>
        /// Gets or sets the inactivity report prescaler.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("inactivityReportPrescaler")]
        public int InactivityReportPrescaler { get; set; } = 0;

        /// <summary>
        /// Initializes a new instance of the InputPoint class.
        /// </summary>
        public InputPoint()
        {
            // System.Text.Json runs this constructor when deserializing, so properties absent from
            // the JSON keep these values.
            PointType = "LOCALINPUT";
            Description = "Input";
            PointTick = 0;
            PointFlag = (int)(PointFlagMasks.POINTFORCE_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            InputOperationMode = 0;
            // Threshold defaults rise in order: short 16, one-resistor 256, two-resistor 512, open
            // 896. They repeat the property initializers.
            InputShortThreshold = 16;
            InputOneRThreshold = 256;
            InputTwoRThreshold = 512;
            InputOpenThreshold = 896;
            // InputResponseTime becomes 2 here although its initializer says 0.
            InputResponseTime = 2;
            InputHoldTime = 0;
            InactivityReportDelay = 0;      /* SMS Inactivity Support */
            InactivityReportPrescaler = 0;  /* SMS Inactivity Support */
        }

        /// <summary>
        /// Initializes a new instance of the InputPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="offset">The point reference number.</param>
        /// <param name="driver">The driver ID.</param>
        /// <param name="number">The input point number.</param>
        public InputPoint(int index,
                        int offset,
                        int driver,
                        int number) : this()
        {
            // The offset argument goes into PointRefNo, driver into PointDriver and number into
            // InputPointNo. InputSubscriberList stays 0 unless the five-argument overload is used.
            PointId = Index = index;
            PointRefNo = offset;
            PointDriver = driver;
            InputPointNo = number;
        }

        /// <summary>
        /// Initializes a new instance of the InputPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="subscriber">The input subscriber list.</param>
        /// <param name="offset">The point reference number.</param>
        /// <param name="driver">The driver ID.</param>
        /// <param name="number">The input point number.</param>
        public InputPoint(int index,
                        int subscriber,
                        int offset,
                        int driver,
                        int number) : this(index, offset, driver, number)
        {
            // Runs after the four-argument constructor, which itself runs this() first. Subscriber
            // is the second argument, before offset. All arguments are int, so the argument count
            // alone picks the overload and a misplaced value still compiles.
            InputSubscriberList = subscriber;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, InputSubscriberList: {InputSubscriberList}, InputOperationMode: {InputOperationMode}, InputShortThreshold: {InputShortThreshold}, InputOneRThreshold: {InputOneRThreshold}, InputTwoRThreshold: {InputTwoRThreshold}, InputOpenThreshold: {InputOpenThreshold}, InputPointNo: {InputPointNo}, InputResponseTime: {InputResponseTime}, InputHoldTime: {InputHoldTime}, InactivityReportDelay: {InactivityReportDelay}, InactivityReportPrescaler: {InactivityReportPrescaler}";
        }
    }
}
