/*
 * Models a local input point. The parameterless constructor sets three flag masks, tick 0 and the
 * default thresholds, response time and hold time. The four-argument overload adds the index, the
 * reference offset, the driver and the input number, and the five-argument overload chains through
 * it to add the subscriber. Callers must follow each overload's positional order, because the
 * subscriber argument comes before the offset.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class InputPoint : BasePoint
{
    const PointFlagMasks FLAGS =
        POINTFORCE_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    [JsonPropertyName("inputSubscriberList")]
    public int InputSubscriberList { get; set; }
    [JsonPropertyName("inputOperationMode")]
    public int InputOperationMode { get; set; }
    [JsonPropertyName("inputShortThreshold")]
    public int InputShortThreshold { get; set; }
    [JsonPropertyName("inputOneRThreshold")]
    public int InputOneRThreshold { get; set; }
    [JsonPropertyName("inputTwoRThreshold")]
    public int InputTwoRThreshold { get; set; }
    [JsonPropertyName("inputOpenThreshold")]
    public int InputOpenThreshold { get; set; }
    [JsonPropertyName("inputPointNo")]
    public int InputPointNo { get; set; }
    [JsonPropertyName("inputResponseTime")]
    public int InputResponseTime { get; set; }
    [JsonPropertyName("inputHoldTime")]
    public int InputHoldTime { get; set; }
    [JsonPropertyName("inactivityReportDelay")]
    public int InactivityReportDelay { get; set; }
    [JsonPropertyName("inactivityReportPrescaler")]
    public int InactivityReportPrescaler { get; set; }

    public InputPoint() : base()
    {
        PointType = "LOCALINPUT";
        Description = "Input";
        PointTick = 0;
        PointFlag = (int)FLAGS;

        InputOperationMode = 0;
        // The defaults rise in order: 0x10 (16), 0x100 (256), 0x200 (512) and 0x380 (896); nothing
        // checks that a caller keeps this order.
        InputShortThreshold = 0x10;
        InputOneRThreshold = 0x100;
        InputTwoRThreshold = 0x200;
        InputOpenThreshold = 0x380;

        InputResponseTime = 2;
        InputHoldTime = 0;

        InactivityReportDelay = 0;
        InactivityReportPrescaler = 0;
    }

    /// <summary>
    /// The offset goes to PointRefNo and the driver to PointDriver; the subscriber list stays 0.
    /// </summary>
    public InputPoint(int index, int offset, int driver, int number) : this()
    {
        PointId = Index = index;
        PointRefNo = offset;
        PointDriver = driver;
        InputPointNo = number;
    }

    /// <summary>
    /// Runs the four-argument chain before setting the subscriber, so new InputPoint(3, 40, 1, 0,
    /// 2) gives Index 3, InputSubscriberList 40, PointRefNo 1, PointDriver 0 and InputPointNo 2.
    /// </summary>
    public InputPoint(int index, int subscriber, int offset, int driver, int number) : this(index, offset, driver,
        number)
        => InputSubscriberList = subscriber;

    public override string ToString()
        => $"{base.ToString()}, InputSubscriberList: {InputSubscriberList}, InputOperationMode: {InputOperationMode}, InputShortThreshold: {InputShortThreshold}, " +
           $"InputOneRThreshold: {InputOneRThreshold}, InputTwoRThreshold: {InputTwoRThreshold}, InputOpenThreshold: {InputOpenThreshold}, InputPointNo: {InputPointNo}, " +
           $"InputResponseTime: {InputResponseTime}, InputHoldTime: {InputHoldTime}, InactivityReportDelay: {InactivityReportDelay}, InactivityReportPrescaler: {InactivityReportPrescaler}";
}
