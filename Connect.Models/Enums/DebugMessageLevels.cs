namespace Connect.Models.Enums;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
/// <summary>
/// specifies levels for util debug/error messages
/// </summary>
public enum DebugMessage_Levels
{
    /// <summary>
    /// Zero is what an unset field holds. The levels grow more verbose from Fatal (1) to Trace (6).
    /// </summary>
    Unspecified = 0,
    Fatal = 1,      // prints debug info
    Error = 2,      // prints error info
    Warning = 3,    // prints if Productional build = false
    Info = 4,       // prints if DoExtraDebug = true
    Debug = 5,      // prints if DoMoreDebug = true
    Trace = 6,      // prints if level_trace flag specified
    Custom = 7,     // never used
    ToolGenerated = 8 // Connectr tool generated error
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
