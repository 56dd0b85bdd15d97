/*
 * Models an alarm service point. The parameterless constructor sets the type "ALARM", five flag
 * masks, tick 4, a four-entry arming schedule and a zero DotlAlarmCondition. The indexed overload
 * runs those defaults first, then fills in the index, publishers, subscriber and abort delay.
 * ToString lists every property after the base summary.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class AlarmServicePoint : BasePoint
{
    const PointFlagMasks FLAGS =
        INITIALTICK_MASK |
        INITIALSCHED_MASK |
        POLLEVENT_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    [JsonPropertyName("statusSubscriber")]
    public int StatusSubscriber { get; set; }
    [JsonPropertyName("inputPublisher")]
    public int InputPublisher { get; set; }
    [JsonPropertyName("abortDelay")]
    public int AbortDelay { get; set; }
    [JsonPropertyName("outputSubscriber")]
    public int OutputSubscriber { get; set; }
    [JsonPropertyName("conditionPublisher")]
    public int ConditionPublisher { get; set; }
    [JsonPropertyName("armingSchedule")]
    public List<int> ArmingSchedule { get; set; }
    [JsonPropertyName("dotlAlarmCondition")]
    public int DotlAlarmCondition { get; set; }

    public AlarmServicePoint() : base()
    {
        PointType = "ALARM";
        Description = "Alarm Service";

        ArmingSchedule = [1, 0, 0, 0];

        PointFlag = (int)FLAGS;
        PointTick = 4;

        DotlAlarmCondition = 0;
    }

    /// <summary>
    /// The abortDelay argument comes second but is assigned last; this order does not matter
    /// because the assignments are independent, while StatusSubscriber and ArmingSchedule keep
    /// their defaults.
    /// </summary>
    public AlarmServicePoint(
        int index,
        int inputPublisher,
        int abortDelay,
        int outputSubscriber,
        int conditionPublisher) : this()
    {
        PointId = Index = index;
        InputPublisher = inputPublisher;
        OutputSubscriber = outputSubscriber;
        ConditionPublisher = conditionPublisher;
        AbortDelay = abortDelay;
    }

    /// <summary>
    /// Like AccessServicePoint, this throws if ArmingSchedule is null, because string.Join needs a
    /// non-null sequence.
    /// </summary>
    public override string ToString()
        => $"{base.ToString()}, StatusSubscriber: {StatusSubscriber}, InputPublisher: {InputPublisher}, AbortDelay: {AbortDelay}, OutputSubscriber: {OutputSubscriber}, ConditionPublisher: {ConditionPublisher}, ArmingSchedule: [{string.Join(", ", ArmingSchedule)}], DotlAlarmCondition: {DotlAlarmCondition}";
}
