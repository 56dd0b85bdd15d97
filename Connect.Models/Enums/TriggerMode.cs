namespace Connect.Models.Enums;

/// <summary>
/// enumerates the TriggerMode values
/// </summary>
public enum TriggerMode : ushort
{
    /// <summary>
    /// Idle (0) - User
    /// </summary>
    Idle = 0,
    /// <summary>
    /// Pulse (1) - relock Trigger to Idle
    /// </summary>
    Pulse = 1,
    /// <summary>
    /// Follow (2) - control Trigger based on InputValue
    /// </summary>
    Follow = 2,
    /// <summary>
    /// Toggle (3) - set Trigger to last setMode ={On/Off}
    /// </summary>
    Toggle = 3,
    /// <summary>
    /// On (4) - set state to on
    /// </summary>
    On = 4,
    /// <summary>
    /// Off (5) - set state to off 
    /// </summary>
    Off = 5,
    /// <summary>
    /// DoubleTapPulse (6) - relock after Delay
    /// </summary>
    DoubleTapPulse = 6,
    /// <summary>
    /// DoubleTapFollow (7) - no relock at all
    /// </summary>
    DoubleTapFollow = 7,
    /// <summary>
    /// DoubleTapToggle (8) - auto reverse if no user action in DTD
    /// </summary>
    DoubleTapToggle = 8,
    /// <summary>
    /// DoubleTapOn (9) - normal opening, auto close if no user action in DTD
    /// </summary>
    DoubleTapOn = 9,
    /// <summary>
    /// DoubleTapOff (10) - setMode normal closed, auto open after DTD
    /// </summary>
    DoubleTapOff = 10
}
