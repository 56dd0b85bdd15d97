/*
 * Contract for outbound connection settings: a primary and a secondary host and port, retry timing
 * values and a site key. It also exposes a read-only emptiness check and a method that writes its
 * properties into a DataList.
 */
using RENLABEX.EntityLayer.Entities;
using System.Net.NetworkInformation;
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Interfaces
{
    public interface IOutboundParameters
    {
        public string PrimaryHostAddress { get; set; }
        public int PrimaryPort { get; set; }
        public string SecondaryHostAddress { get; set; }
        public int SecondaryPort { get; set; }
        public int RetryInterval { get; set; }
        public int MaxRandomRetryInterval { get; set; }
        public string SiteKey { get; set; }

        /// <summary>
        /// Read-only here, so callers can test emptiness but not set it through this interface.
        /// </summary>
        public bool IsEmpty { get; }

        public void ReportProperties(DataList infoList);
    }
}
