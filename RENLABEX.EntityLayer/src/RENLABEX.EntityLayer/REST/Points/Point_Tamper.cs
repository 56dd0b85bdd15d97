using System.Text.Json.Serialization;
using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a Local Tamper Point within the RENLABEX access control system.
    /// Internal tamper monitoring is used to detect reader and access 
    /// device tampering and generate alerts when tampering is detected. 
    /// This point also monitors system inactivity and generates alerts 
    /// if the system becomes inactive for an extended period. 
    /// This point detects various types of tampering including case opening, tap detection, and thermal events, and can report system inactivity.
    /// </summary>
    public class TamperPoint : BasePoint
    {
        /// <summary>
        /// The flags for the Tamper Point.
        /// POINTFORCE_MASK, FORCEEVENT_MASK, and POINTENABLED_MASK.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.POINTFORCE_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;
        /// <summary>
        /// Subscriber Point to coordinate tamper response.
        /// </summary>
        [JsonPropertyName("inputSubscriberList")]
        public int InputSubscriberList
        {
            get;set;
        }

        /// <summary>
        /// Time to respond to Tamper.
        /// </summary>
        [JsonPropertyName("tamperResponseTime")]
        public int TamperResponseTime
        {
            get; set;
        }

        /// <summary>
        /// Time tamper is held for.
        /// </summary>
        [JsonPropertyName("tamperHoldTime")]
        public int TamperHoldTime
        {
            get; set;
        }

        /// <summary>
        /// Delay for  tamper to report inactivity.
        /// </summary>
        [JsonPropertyName("inactivityReportDelay")]
        public int InactivityReportDelay
        {
            get; set;
        }

        /// <summary>
        /// Delays for the device to report inactivity.
        /// </summary>
        [JsonPropertyName("inactivityReportPrescaler")]
        public int InactivityReportPrescaler
        {
            get; set;
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TamperPoint with default settings.
        /// </summary>
        public TamperPoint() : base()
        {
            // Set the default point type
            PointType = PointFactory.LOCALTAMPER;
            Description = "Internal Tamper Point";
            // With the listed mask values, FLAGS is 0x0010 | 0x1000 | 0x8000 = 0x9010.
            PointFlag = (ushort)FLAGS;
            InactivityReportDelay = 0;
            InputSubscriberList = 0;
            TamperHoldTime = 0;
            // TamperResponseTime is the only non-zero default in this class. JSON that omits
            // "tamperResponseTime" keeps this 2.
            TamperResponseTime = 2;
            InactivityReportPrescaler = 0;
        }

        /// <summary>
        /// Initializes a new instance of the TamperPoint class.
        /// </summary>
        /// <param name="index">PointID for the tamper point</param>
        /// <param name="offset">Pin offset.</param>
        /// <param name="driver">IDC driver point.</param>
        public TamperPoint(int index, int offset, int driver) : this()
        {
            // PointId and Index always start equal here.
            PointId = Index = index;
            // The pin offset is stored in PointRefNo.
            PointRefNo = offset;
            PointDriver = driver;
        }
        #endregion

        /// <summary>
        /// Returns a string that represents the current point.
        /// </summary>
        /// <returns>A string that represents the current point.</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, InputSubscriberList: {InputSubscriberList}, TamperResponseTime: {TamperResponseTime}, TamperHoldTime: {TamperHoldTime}, InactivityReportDelay: {InactivityReportDelay}, InactivityReportPrescaler: {InactivityReportPrescaler}";
        }
    }
}
