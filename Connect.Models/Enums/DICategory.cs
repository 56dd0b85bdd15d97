namespace Connect.Models.Enums;

/// <summary>
/// Identifies the kind of Device Instance Data
/// </summary>
public enum DICategory
{
    /// <summary>
    /// The none         (0)
    /// </summary>
    NotSet = 0,
    /// <summary>
    /// The property         (1)
    /// </summary>
    Property = 1,
    /// <summary>
    /// The tcp         (2)
    /// </summary>
    TCP = 2,
    /// <summary>
    /// The REST         (3)
    /// </summary>
    REST = 3,
    /// <summary>
    /// The HostedConfig     (4)
    /// </summary>
    HostedConfig = 4,
    /// <summary>
    /// The Network      (5)
    /// </summary>
    Network = 5,
    /// <summary>
    /// The first io     (6)
    /// </summary>
    InputOutput = 6,
    /// <summary>
    /// The error        (99)
    /// </summary>
    Error = 99
}
