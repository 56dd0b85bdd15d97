/*
 * Contract for a point record, made of numeric identifiers, driver, flag, status and tick fields
 * plus a point type string.
 */
using System.Text.Json.Serialization;

namespace RENLABEX.EntityLayer.REST.Interfaces
{
    public interface IBasePoint
    {
        public string PointType { get; set; }
        public int Index { get; set; }
        public int RecordInfo { get; set; }
        public int DeviceId { get; set; }
        public int PointId { get; set; }
        public int PointRefNo { get; set; }
        public int PointDriver { get; set; }
        public int PointFlag { get; set; }
        public int PointStatus { get; set; }
        public int PointTick { get; set; }

        /// <summary>
        /// System.Text.Json skips this property and IsEmpty when serializing or deserializing
        /// through this interface type, so they stay out of JSON payloads.
        /// </summary>
        [JsonIgnore]
        public string Description { get; set; }
        [JsonIgnore]
        public bool IsEmpty { get; set; }
    }
}
