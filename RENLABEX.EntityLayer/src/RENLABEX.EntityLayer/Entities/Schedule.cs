/*
 * A schedule record with an ID, a description and a first range value, plus two ready-made
 * presets.
 */
namespace RENLABEX.EntityLayer.Entities
{
    public class Schedule
    {
        /// <summary>
        /// Each read builds a fresh instance, so changing a returned Never or Always leaves later
        /// reads untouched.
        /// </summary>
        public static Schedule Never => new Schedule() { Description = "Never", RecordID = 0, FirstRange = 0 };
        public static Schedule Always => new Schedule() { Description = "Always", RecordID = 1, FirstRange = 1 };

        public ushort RecordID { get; set; }
        public string Description { get; set; } = string.Empty;
        public ushort FirstRange { get; set; }

        public override string ToString()
        {
            // Formats as the description followed by the ID, e.g. Always gives "Always (ID: 1)".
            return $"{Description} (ID: {RecordID})";
        }
    }
}
