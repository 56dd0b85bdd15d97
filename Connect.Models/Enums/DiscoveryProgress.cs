namespace Connect.Models.Enums;

/// <summary>
/// Specified the progress states of the device discovery process.
/// </summary>
public enum DiscoveryProgress
{
    /// <summary>
    /// RW: Not Set
    /// </summary>
    Blank,
    /// <summary>
    /// R:  Starting the discovery process
    /// </summary>
    PingStart,
    /// <summary>
    /// R:  Finalized the discovery process
    /// </summary>
    PingEnd = 10,
    /// <summary>
    /// R:  Started the mac address process
    /// </summary>
    MacAddressStart = 11,
    /// <summary>
    /// R:  Ended the mac address process
    /// </summary>
    MacAddressEnd = 20,
    /// <summary>
    /// R:  Started the rest query process
    /// </summary>
    QueryStart = 21,
    /// <summary>
    /// R:  Started the second attempt at the rest query
    /// </summary>
    QueryRetry1 = 26,
    /// <summary>
    /// R:  Started the third attempt at the rest query
    /// </summary>
    QueryRetry2 = 31,
    /// <summary>
    /// R:  Started the fourth attempt at the rest query
    /// </summary>
    QueryRetry3 = 36,
    /// <summary>
    /// R:  Ended the rest query process
    /// </summary>
    QueryEnd = 40,
    /// <summary>
    /// R:  Started card format process
    /// </summary>
    CardFormatStart = 41,
    /// <summary>
    /// R:  Ended card format process
    /// </summary>
    CardFormatEnd = 50,
    /// <summary>
    /// R:  Started version process
    /// </summary>
    VersionStart = 51,
    /// <summary>
    /// R:  Ended the version process
    /// </summary>
    VersionEnd = 60,
    /// <summary>
    /// R:  Started hosted config process
    /// </summary>
    HostedConfigStart = 61,
    /// <summary>
    /// R:  Ended the hosted config process
    /// </summary>
    HostedConfigEnd = 70,
    /// <summary>
    /// R:  Started the network info process
    /// </summary>
    NetworkInfoStart = 71,
    /// <summary>
    /// R:  Ended the network info process
    /// </summary>
    NetworkInfoEnd = 80,
    /// <summary>
    /// R:  Started the device status process
    /// </summary>
    DeviceStatusStart = 81,
    /// <summary>
    /// R:  Ended the device status process
    /// </summary>
    DeviceStatusEnd = 90,
    /// <summary>
    /// R:  Starting the point engine process
    /// </summary>
    PointEngineStart = 91,
    /// <summary>
    /// R:  Completed the discovery process
    /// </summary>
    Complete = 100
}
