using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points.Pseudo;

/// <summary>
/// Represents an arming service point that manages security arming and disarming operations.
/// Handles the integration between arming signals, area identification, and arming status publishing.
/// </summary>
public sealed class ArmingServicePoint : BasePoint
{
    /// <summary>
    /// Gets or sets the subscriber point ID that publishes arming status.
    /// Used to determine if the current area is armed or disarmed.
    /// </summary>
    public int StatusSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the subscriber point ID that publishes the output to perform 
    /// the actual arm/disarm operation to the security system.
    /// </summary>
    public int OutputSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the publisher ID to trigger according to security area specifications.
    /// Used to initiate arming or disarming operations.
    /// </summary>
    public int TriggerPublisher { get; set; }

    /// <summary>
    /// Gets or sets the condition publisher ID that contains per-area condition flags.
    /// Used to check if arming is allowed based on current conditions.
    /// </summary>
    public int ConditionPublisher { get; set; }

    /// <summary>
    /// Gets or sets the reset publisher ID for resetting the arming service.
    /// Used to clear alarms and reset the arming state.
    /// </summary>
    public int ResetPublisher { get; set; }

    /// <summary>
    /// Gets or sets the reader/keypad input publisher ID for receiving arming commands.
    /// Monitors for arm/disarm codes from readers, zone inputs, or keypads.
    /// </summary>
    public int InputPublisher { get; set; }

    /// <summary>
    /// Gets or sets the warning subscriber point ID that publishes alarm conditions.
    /// Used to signal alarm events when arm signals are active but arming should be restricted.
    /// </summary>
    public int WarningSubscriber { get; set; }

    /// <summary>
    /// Gets or sets the operational schedule defining when arming operations are allowed.
    /// Contains 8 integer values that define the time windows for arming/disarming activities.
    /// </summary>
    public List<int> ActivationSchedule { get; set; }

    /// <summary>
    /// Gets or sets the slot in the privilege table for card access validation.
    /// Determines which extended privilege list to use for card authorization.
    /// Zero indicates basic card validation only; positive values specify the privilege table slot.
    /// </summary>
    public int PrivilegeSlot { get; set; }

    /// <summary>
    /// Initializes a new instance of the ArmingServicePoint class with default configuration.
    /// Sets the point type to ARMING for security area management operations.
    /// </summary>
    public ArmingServicePoint()
    {
        // Uses the same constant PointFactory keys on to route ARMING JSON to this class. During
        // deserialization, JSON values are assigned after this constructor runs, so everything
        // here is only a default for members the JSON omits.
        PointType = ARMING;
        // Starts empty rather than with the eight values the property describes. Nothing here pads
        // or checks the count, so users of ActivationSchedule must cope with any length. An empty
        // list prints as [] in ToString.
        ActivationSchedule = [];
    }

    /// <summary>
    /// Returns a string representation of the arming service point with all configuration details.
    /// Includes status, control, and monitoring subscriber/publisher points with scheduling and privileges.
    /// </summary>
    /// <returns>A formatted string containing the arming service point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"StatusSubscriber: {StatusSubscriber}, " +
        $"OutputSubscriber: {OutputSubscriber}, " +
        $"TriggerPublisher: {TriggerPublisher}, " +
        $"ConditionPublisher: {ConditionPublisher}, " +
        $"ResetPublisher: {ResetPublisher}, " +
        $"InputPublisher: {InputPublisher}, " +
        $"WarningSubscriber: {WarningSubscriber}, " +
        $"ActivationSchedule: [{string.Join(", ", ActivationSchedule)}], " +
        $"PrivilegeSlot: {PrivilegeSlot}";
}
