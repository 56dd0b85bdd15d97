using System.Net;

namespace RENLABEX.EntityLayer.REST.Interfaces
{
    /// <summary>
    /// Interface for outbound status
    /// </summary>
    public interface IOutboundStatus
    {
        /// <summary>
        /// Using primary value
        /// </summary>
        int UsingPrimary { get; set; }
        /// <summary>
        /// RetryCount Value
        /// </summary>
        int RetryCount { get; set; }
        /// <summary>
        /// OBTimer value
        /// </summary>
        long ObTimer { get; set; }
        /// <summary>
        /// Current tick value
        /// </summary>
        long CurrentTick { get; set; }
        /// <summary>
        /// The current OB state
        /// </summary>
        int ObState { get; set; }
        /// <summary>
        /// The Socket number
        /// </summary>
        int ObSocket { get; set; }
        /// <summary>
        /// The target event state
        /// </summary>
        int TargetState { get; set; }
        /// <summary>
        /// The host IP address
        /// </summary>
        IPAddress HostIp { get; set; }
        /// <summary>
        /// The host IP port
        /// </summary>
        int HostPort { get; set; }
        /// <summary>
        /// The DNS server
        /// </summary>
        IPAddress DnsServer { get; set; }
        /// <summary>
        /// The Retry interval
        /// </summary>
        int RetryInterval { get; set; }
        /// <summary>
        /// Hal connection status
        /// </summary>
        int HALConnection { get; set; }
        /// <summary>
        /// Is Empty status
        /// </summary>
        bool IsEmpty { get; set; }
        /// <summary>
        /// IsPlus status
        /// </summary>
        bool IsPlus { get; set; }

    }
}
