/*
 * Builds the JSON model of an access service point on top of BasePoint. The parameterless
 * constructor runs the base defaults first, then sets the type "ACCESS", the flag mask, tick 4, a
 * four-entry lock schedule and the scalar defaults. The indexed overload chains to it, so any
 * value it does not take keeps that default, such as PassbackDelay 3000 or PrivilegeSlot 1. Each
 * public property is written under the camel-case key in its JsonPropertyName attribute, and
 * ToString appends every property except StatusSubscriber to the base summary.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;

using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class AccessServicePoint : BasePoint
{
    /// <summary>
    /// Five masks are combined here, including both INITIALTICK_MASK and INITIALSCHED_MASK, and the
    /// result is cast to int for PointFlag.
    /// </summary>
    const PointFlagMasks FLAGS = 
        INITIALTICK_MASK |
        INITIALSCHED_MASK |
        POLLEVENT_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    /// <summary>
    /// Neither constructor sets this property, so it stays 0 unless a caller or the deserializer
    /// assigns it.
    /// </summary>
    [JsonPropertyName("statusSubscriber")]
    public int StatusSubscriber { get; set; }
    [JsonPropertyName("inputPublisher")]
    public int InputPublisher { get; set; }
    [JsonPropertyName("outputSubscriber")]
    public int OutputSubscriber { get; set; }
    [JsonPropertyName("warningSubscriber")]
    public int WarningSubscriber { get; set; }
    [JsonPropertyName("triggerPublisher")]
    public int TriggerPublisher { get; set; }
    [JsonPropertyName("conditionPublisher")]
    public int ConditionPublisher { get; set; }
    [JsonPropertyName("resetPublisher")]
    public int ResetPublisher { get; set; }
    [JsonPropertyName("doorStatusPublisher")]
    public int DoorStatusPublisher { get; set; }
    [JsonPropertyName("lockStatusPublisher")]
    public int LockStatusPublisher { get; set; }
    [JsonPropertyName("smartRelockPublisher")]
    public int SmartRelockPublisher { get; set; }
    [JsonPropertyName("smartRelockMode")]
    public int SmartRelockMode { get; set; }
    [JsonPropertyName("bitField")]
    public int BitField { get; set; }
    [JsonPropertyName("dotlSubscriber")]
    public int DotlSubscriber { get; set; }
    [JsonPropertyName("passbackDelay")]
    public int PassbackDelay { get; set; }
    [JsonPropertyName("passbackMode")]
    public int PassbackMode { get; set; }
    [JsonPropertyName("passbackForgive")]
    public int PassbackForgive { get; set; }
    [JsonPropertyName("passbackZoneIn")]
    public int PassbackZoneIn { get; set; }
    [JsonPropertyName("passbackZoneOut")]
    public int PassbackZoneOut { get; set; }
    /// <summary>
    /// Serialized as a JSON array of ints; the constructor gives it four entries, but nothing here
    /// checks the length of a replacement list.
    /// </summary>
    [JsonPropertyName("lockSchedule")]
    public List<int> LockSchedule { get; set; }
    [JsonPropertyName("privilegeSlot")]
    public int PrivilegeSlot { get; set; }
    [JsonPropertyName("firstInDelay")]
    public int FirstInDelay { get; set; }      

    public AccessServicePoint() : base()
    {
        PointType = "ACCESS";
        Description = "Access Service";

        // A new list is created for each instance, so changing one point's schedule does not
        // change another's.
        LockSchedule = [1, 0, 0, 0];
        
        PointFlag = (int)FLAGS;
        PointTick = 4;
        
        SmartRelockMode = 1;
        PassbackMode = 0;
        FirstInDelay = 0;
        PassbackForgive = 0;
        PassbackZoneIn = 0;
        PassbackZoneOut = 0;
        PrivilegeSlot = 1;
        FirstInDelay = 0;
        PassbackForgive = 0;
        ConditionPublisher = 0;
        ResetPublisher = 0;
        LockStatusPublisher = 0; 
        SmartRelockPublisher = 0; 
        BitField = 0; 
        PassbackMode = 0; 
        PassbackDelay = 3000; 
    }

    /// <summary>
    /// The arguments map one-to-one onto same-named properties, with index going to both PointId
    /// and Index; every other property keeps the value the parameterless constructor gave it.
    /// </summary>
    public AccessServicePoint(
        int index,
        int inputPublisher,
        int outputSubscriber,
        int warningSubscriber,
        int triggerPublisher,
        int doorStatusPublisher,
        int dotlSubscriber) : this()
    {
        PointId = Index = index;
        InputPublisher = inputPublisher;
        OutputSubscriber = outputSubscriber;
        WarningSubscriber = warningSubscriber;
        TriggerPublisher = triggerPublisher;
        DoorStatusPublisher = doorStatusPublisher;
        DotlSubscriber = dotlSubscriber;
    }

    /// <summary>
    /// string.Join throws if LockSchedule has been set to null after construction, for example by
    /// deserializing a JSON null.
    /// </summary>
    public override string ToString()
        => $"{base.ToString()}, InputPublisher: {InputPublisher}, OutputSubscriber: {OutputSubscriber}, WarningSubscriber: {WarningSubscriber}, TriggerPublisher: {TriggerPublisher}, " +
           $"ConditionPublisher: {ConditionPublisher}, ResetPublisher: {ResetPublisher}, DoorStatusPublisher: {DoorStatusPublisher}, LockStatusPublisher: {LockStatusPublisher}, " +
           $"SmartRelockPublisher: {SmartRelockPublisher}, SmartRelockMode: {SmartRelockMode}, BitField: {BitField}, DotlSubscriber: {DotlSubscriber}, PassbackDelay: {PassbackDelay}, " +
           $"PassbackMode: {PassbackMode}, PassbackForgive: {PassbackForgive}, PassbackZoneIn: {PassbackZoneIn}, PassbackZoneOut: {PassbackZoneOut}, " +
           $"LockSchedule: [{string.Join(", ", LockSchedule)}], PrivilegeSlot: {PrivilegeSlot}, FirstInDelay: {FirstInDelay}";
}
