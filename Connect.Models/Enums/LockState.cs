namespace Connect.Models.Enums;

/// <summary>
/// Cabinet lock current state.
/// </summary>
public enum LockState
{
    /// <summary>
    /// RW: Locked
    /// </summary>
    Locked = 1,
    /// <summary>
    /// RW: Unlocked
    /// </summary>
    Unlocked = 2,
    /// <summary>
    /// RW: Normal condition
    /// </summary>
    Normal = 3
}
