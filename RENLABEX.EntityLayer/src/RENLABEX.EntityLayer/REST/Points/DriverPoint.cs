using RENLABEX.EntityLayer.Enums;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Represents a driver point in the system.
    /// </summary>
    public class DriverPoint : BasePoint
    {
        /// <summary>
        /// Same masks as the constructor's PointFlag; keep both in step.
        /// </summary>
        private const PointFlagMasks FLAGS = PointFlagMasks.INITIALTICK_MASK | PointFlagMasks.POINTENABLED_MASK;

        
        /// <summary>
        /// Gets or sets the CRI (Control Reader In) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("CRI")]
        public int CRI { get; set; }

        /// <summary>
        /// Gets or sets the CRO (Control Reader Out) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("CRO")]
        public int CRO { get; set; }

        /// <summary>
        /// Gets or sets the TPR (Tamper) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("TPR")]
        public int TPR { get; set; }

        /// <summary>
        /// Gets or sets the IN1 (Input 1) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("IN1")]
        public int IN1 { get; set; }

        /// <summary>
        /// Gets or sets the IN2 (Input 2) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("IN2")]
        public int IN2 { get; set; }

        /// <summary>
        /// Gets or sets the IN3 (Input 3) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("IN3")]
        public int IN3 { get; set; }

        /// <summary>
        /// Gets or sets the IN4 (Input 4) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("IN4")]
        public int IN4 { get; set; }

        /// <summary>
        /// Gets or sets the OC1 (Output Channel 1) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("OC1")]
        public int OC1 { get; set; }

        /// <summary>
        /// Gets or sets the OC2 (Output Channel 2) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("OC2")]
        public int OC2 { get; set; }

        /// <summary>
        /// Gets or sets the RLY (Relay) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("RLY")]
        public int RLY { get; set; }
        
        /// <summary>
        /// Gets or sets the BUZ (Buzzer) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("BUZ")]
        public int BUZ { get; set; }

        /// <summary>
        /// Gets or sets the OC3 (Output Channel 3) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("OC3")]
        public int OC3 { get; set; }
        
        /// <summary>
        /// Gets or sets the OC4 (Output Channel 4) value.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("OC4")]
        public int OC4 { get; set; }

        /// <summary>
        /// Initializes a new instance of the DriverPoint class.
        /// </summary>
        public DriverPoint()
        {
            // The channel defaults below are the distinct values 7 through 19, one per property.
            // System.Text.Json runs this constructor when deserializing, so absent channels keep
            // them. JSON names are the upper-case property names, matched case-sensitively by
            // default.
            PointType = "IDCDRIVER";
            Description = "Device Driver Point";
            PointFlag = (int)(PointFlagMasks.INITIALTICK_MASK |
                                PointFlagMasks.POINTENABLED_MASK);

            PointTick = 38;
            CRI = 18;
            TPR = 11;
            IN1 = 7;
            IN2 = 8;
            IN3 = 9;
            IN4 = 10;
            CRO = 19;
            OC1 = 12;
            OC2 = 13;
            RLY = 14;
            BUZ = 15;
            OC3 = 16;
            OC4 = 17;
        }

        /// <summary>
        /// Initializes a new instance of the DriverPoint class with specified values.
        /// </summary>
        /// <param name="index">The point index.</param>
        /// <param name="crIn">The CRI input value.</param>
        /// <param name="crOut">The CRO output value.</param>
        /// <param name="tpr">The tamper value.</param>
        /// <param name="in1">The IN1 input value.</param>
        /// <param name="in2">The IN2 input value.</param>
        /// <param name="in3">The IN3 input value.</param>
        /// <param name="in4">The IN4 input value.</param>
        /// <param name="oc1">The OC1 output value.</param>
        /// <param name="oc2">The OC2 output value.</param>
        /// <param name="rly">The RLY output value.</param>
        /// <param name="buz">The BUZ output value.</param>
        /// <param name="oc3">The OC3 output value.</param>
        /// <param name="oc4">The OC4 output value.</param>
        public DriverPoint(int index, 
                            int crIn, 
                            int crOut, 
                            int tpr, 
                            int in1, 
                            int in2, 
                            int in3, 
                            int in4,
                            int oc1, 
                            int oc2, 
                            int rly, 
                            int buz, 
                            int oc3, 
                            int oc4) : this()
        {
            // Every channel is overwritten, so the parameterless defaults matter only for
            // instances built with that constructor or deserialized. Thirteen positional ints
            // follow index in the order CRI, CRO, TPR, IN1 to IN4, OC1, OC2, RLY, BUZ, OC3, OC4; a
            // swapped pair still compiles.
            PointId = Index = index;
            CRI = crIn;
            CRO = crOut;
            TPR = tpr;
            IN1 = in1;
            IN2 = in2;
            IN3 = in3;
            IN4 = in4;
            OC1 = oc1;
            OC2 = oc2;
            RLY = rly;
            BUZ = buz;
            OC3 = oc3;
            OC4 = oc4;
        }
        
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Field order here follows the long constructor's parameter order, not the order of
            // the default assignments.
            return $"{base.ToString()}, CRI: {CRI}, CRO: {CRO}, TPR: {TPR}, IN1: {IN1}, IN2: {IN2}, IN3: {IN3}, IN4: {IN4}, OC1: {OC1}, OC2: {OC2}, RLY: {RLY}, BUZ: {BUZ}, OC3: {OC3}, OC4: {OC4}";
        }
    }
}
