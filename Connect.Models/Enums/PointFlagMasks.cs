namespace Connect.Models.Enums;

/// <summary>
/// enumerates the point flag values
/// </summary>
[Flags]
public enum PointFlagMasks : ushort
{
    /// <summary>
    /// POINTFORCE_MASK (0x0010)   force point to ingest input
    /// </summary>
    POINTFORCE_MASK = (int)0x0010,      // force point to ingest input
    /// <summary>
    /// INITIALTICK_MASK (0x0100)  ignore InitialTick property
    /// </summary>
    INITIALTICK_MASK = (int)0x0100,     // ignore InitialTick property
    /// <summary>
    /// INITIALSCHED_MASK (0x0200)  ignore InitialSchedTick property
    /// </summary>
    INITIALSCHED_MASK = (int)0x0200,    // ignore InitialSchedTick property
    /// <summary>
    /// POLLEVENT_MASK (0x0400)   do an event when poll occurs
    /// </summary>
    POLLEVENT_MASK = (int)0x0400,       // do an event when poll occurs
    /// <summary>
    /// FORCEEVENT_MASK (0x1000)   events even if same state
    /// </summary>
    FORCEEVENT_MASK = (int)0x1000,      // events even if same state
    /// <summary>
    /// NOTIFY_MASK (0x2000)   notify if property change
    /// </summary>
    NOTIFY_MASK = (int)0x2000,          // notify if property change
    /// <summary>
    /// LOGEVENT_MASK (0x4000)   on state changes
    /// </summary>
    LOGEVENT_MASK = (int)0x4000,        // on state changes
    /// <summary>
    /// POINTENABLED_MASK (0x8000)   enabled for requests
    /// </summary>
    POINTENABLED_MASK = (int)0x8000     // enabled for requests
}
