/*
 * Models the device driver point, a list of thirteen integer slots written under upper-case JSON
 * keys. The parameterless constructor gives every slot a distinct default from 7 to 19. The full
 * constructor runs those defaults first and then overwrites all thirteen, so none of them
 * survives.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class DriverPoint : BasePoint
{
    /// <summary>
    /// A public constant that callers can read; the class itself never assigns it to any property.
    /// </summary>
    public const int DefaultId = 1;

    const PointFlagMasks FLAGS =
        INITIALTICK_MASK |
        POINTENABLED_MASK;

    /// <summary>
    /// Each JSON key here matches its property name exactly, so renaming a property without its
    /// attribute changes nothing on the wire.
    /// </summary>
    [JsonPropertyName("CRI")]
    public int CRI { get; set; }
    [JsonPropertyName("CRO")]
    public int CRO { get; set; }
    [JsonPropertyName("TPR")]
    public int TPR { get; set; }
    [JsonPropertyName("IN1")]
    public int IN1 { get; set; }
    [JsonPropertyName("IN2")]
    public int IN2 { get; set; }
    [JsonPropertyName("IN3")]
    public int IN3 { get; set; }
    [JsonPropertyName("IN4")]
    public int IN4 { get; set; }
    [JsonPropertyName("OC1")]
    public int OC1 { get; set; }
    [JsonPropertyName("OC2")]
    public int OC2 { get; set; }
    [JsonPropertyName("RLY")]
    public int RLY { get; set; }
    [JsonPropertyName("BUZ")]
    public int BUZ { get; set; }
    [JsonPropertyName("OC3")]
    public int OC3 { get; set; }
    [JsonPropertyName("OC4")]
    public int OC4 { get; set; }
    
    public DriverPoint() : base()
    {
        PointType = "IDCDRIVER";
        Description = "Device Driver Point";

        PointFlag = (int)FLAGS;
        PointTick = 38;

        // The values are assigned in a different order from the properties above; CRI 18 and CRO
        // 19 are the highest defaults.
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
    /// Parameters follow property order, except that crIn and crOut come first; nothing checks that
    /// the values differ or are in range.
    /// </summary>
    public DriverPoint(int index, int crIn, int crOut, int tpr, int in1, int in2, int in3, int in4, int oc1,
        int oc2, int rly, int buz, int oc3, int oc4) : this()
    {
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

    public override string ToString()
        => $"{base.ToString()}, CRI: {CRI}, CRO: {CRO}, TPR: {TPR}, IN1: {IN1}, IN2: {IN2}, IN3: {IN3}, IN4: {IN4}, OC1: {OC1}, OC2: {OC2}, RLY: {RLY}, BUZ: {BUZ}, OC3: {OC3}, OC4: {OC4}";
}
