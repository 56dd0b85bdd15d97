using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a door open too long point in the system.
    /// </summary>
    public class DOTLPoint : BasePoint
    {
        private const PointFlagMasks FLAGS = PointFlagMasks.POLLEVENT_MASK | PointFlagMasks.FORCEEVENT_MASK | PointFlagMasks.POINTENABLED_MASK;

        /// <summary>
        /// Gets or sets the DOTL delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlDelay")]
        public int DOTLDelay { get; set; } = 0;

        /// <summary>
        /// Gets or sets the DOTL mode.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlMode")]
        public int DOTLMode { get; set; } = 0;

        /// <summary>
        /// Gets or sets the DOTL publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlPublisher")]
        public int DOTLPublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the DOTL subscriber ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dotlSubscriber")]
        public int DOTLSubscriber { get; set; } = 0;

        /// <summary>
        /// Gets or sets the service publisher ID.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("servicePublisher")]
        public int ServicePublisher { get; set; } = 0;

        /// <summary>
        /// Gets or sets the warning delay.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("warningDelay")]
        public int WarningDelay { get; set; } = 0;

        /// <summary>
        /// Initializes a new instance of the DOTLPoint class.
        /// </summary>
        public DOTLPoint()
        {
            PointType = "DOTLPOINT";
            Description = "Door Open Too Long Point";
            // PointFlag stores the polling, forced-event and enabled masks combined as one int.
            PointFlag = (int)(PointFlagMasks.POLLEVENT_MASK |
                                PointFlagMasks.FORCEEVENT_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            DOTLMode = 1;
            // Delays are in seconds, per the warning note below. Changing DOTLDelay without
            // WarningDelay moves the point at which the warning fires.
            DOTLDelay = 60;
            DOTLPublisher = 0;      /* Not used by the kernel, so disabled */
            DOTLSubscriber = 0;     /* Not used by the kernel, so disabled */
            ServicePublisher = 0;
            WarningDelay = 30;      /* Warning is issued at this much before full DOTL.  DOTL_Delay - Warning_Delay = 30 or "half door open time" in seconds */
        }

        /// <summary>
        /// Initializes a new instance of the DOTLPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="servicePublisher">The service publisher ID.</param>
        /// <param name="subscriber">The subscriber ID.</param>
        /// <param name="publisher">The publisher ID.</param>
        public DOTLPoint(int index,
                        int servicePublisher, /* To Access Service: pointDotlClear */
                        int subscriber, /* From Access Service: pointHalfopenOff */
                        int publisher /* To Access Service: pointHalfopenOn */) : this()
        {
            // this() has already applied the defaults, so only the type, index and the three
            // service links are set here. DOTLMode, DOTLDelay and WarningDelay keep their
            // defaults, and PointId and Index get the same value.
            PointType = "DOTLPOINT";
            PointId = Index = index;
            ServicePublisher = servicePublisher;
            DOTLSubscriber = subscriber;
            DOTLPublisher = publisher;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{base.ToString()}, DOTLDelay: {DOTLDelay}, DOTLMode: {DOTLMode}, DOTLPublisher: {DOTLPublisher}, DOTLSubscriber: {DOTLSubscriber}, ServicePublisher: {ServicePublisher}, WarningDelay: {WarningDelay}";
        }
    }
}
