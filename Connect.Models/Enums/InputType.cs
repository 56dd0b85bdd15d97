namespace Connect.Models.Enums;

/// <summary>
/// enumerates possible inputs to the IDC devices
/// </summary>
public enum InputType
{
    /// <summary>
    /// IN1 (7) - IDC enclosure input 1
    /// </summary>
    IN1 = 7,
    /// <summary>
    /// IN2 (8) - IDC enclosure input 2
    /// </summary>
    IN2,
    /// <summary>
    /// IN3 (9) - IDC enclosure input 3
    /// </summary>
    IN3,
    /// <summary>
    /// IN4 (10) - IDC enclosure input 4
    /// </summary>
    IN4,
    /// <summary>
    /// TPR (11) - IDC enclosure tamper input
    /// </summary>
    TPR,
    /// <summary>
    /// OC1 (12) - IDC enclosure open collector 1
    /// </summary>
    OC1,
    /// <summary>
    /// OC2 (13) - IDC enclosure open collector 2
    /// </summary>
    OC2,
    /// <summary>
    /// RLY (14) - IDC enclosure relay
    /// </summary>
    RLY,
    /// <summary>
    /// BUZ (15) - IDC enclosure buzzer
    /// </summary>
    BUZ,
    /// <summary>
    /// OC3 (16) - IDC enclosure open collector 3
    /// </summary>
    OC3,
    /// <summary>
    /// OC4 (17) - IDC enclosure open collector 4
    /// </summary>
    OC4,
}
