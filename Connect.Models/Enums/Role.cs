namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the connect account role set.
/// </summary>
public enum Role
{
    /// <summary>
    /// User (0) access role level 
    /// </summary>
    User = 0,
    /// <summary>
    /// ScheduleManager (1) access role level 
    /// </summary>
    ScheduleManager = 1,
    /// <summary>
    /// HR (2) access role level 
    /// </summary>
    HR = 2,
    /// <summary>
    /// Supervisor (3) access role level 
    /// </summary>
    Supervisor = 3,
    /// <summary>
    /// Configuration (4) access role level 
    /// </summary>
    Configuration = 4,
    /// <summary>
    /// Administrator (5) access role level 
    /// </summary>
    Administrator = 5,
    /// <summary>
    /// Video (6) access role level 
    /// </summary>
    Video = 6,
    /// <summary>
    /// Every role has an explicit number. A new role needs a new number, and changing an existing
    /// one changes what stored values mean.
    /// </summary>
    CSR = 7,
    Integrator = 8
}
