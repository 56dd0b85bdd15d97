namespace Connect.Models.Enums;

/// <summary>
/// enumerates the OutputMode values
/// </summary>
public enum OutputMode : ushort
{
    /// <summary>
    /// None (0) - undefined
    /// </summary>
    None = 0,
    /// <summary>
    /// OnEnergize (1) - expected mode
    /// </summary>
    OnEnergize = 1,
    /// <summary>
    /// OnDeEnergize (2) - opposite of expected
    /// </summary>
    OnDeEnergize = 2
}
