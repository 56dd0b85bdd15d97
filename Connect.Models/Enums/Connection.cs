namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the connection values
/// </summary>
public enum Connection
{
    /// <summary>
    /// The unknown      (-1)
    /// </summary>
    Undetermined = -1,
    /// <summary>
    /// The none         (0)
    /// </summary>
    None = 0,
    /// <summary>
    /// The hals         (1)
    /// </summary>
    HAL = 1,
    /// <summary>
    /// The web hals     (2)
    /// </summary>
    WebHAL = 2
}
