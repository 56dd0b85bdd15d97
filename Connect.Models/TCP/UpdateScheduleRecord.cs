/*
 * Builds the update-record payload for a schedule: the UpdateRecord header (confirmation code,
 * table, record ID, length) followed by the schedule body in the same layout ScheduleRecord uses.
 */
using Connect.Models.Entities;
using Connect.Models.Enums;
using System.Text;

namespace Connect.Models.TCP;

/// <summary>
/// Builds the UDR confirmation command for schedule data.
/// </summary>
public sealed class UpdateScheduleRecord : UpdateRecord
{
    #region Private Constants
    private const int DESCRIPTION_LENGTH = 18;
    #endregion

    #region Public Properties
    public override string RequestCommand => "ADS";

    public override string ResponseCommand => "CNF";

    public ushort FirstRange { get; set; }

    public string Description { get; set; }

    public RecordStatus RecordStatus { get; set; }
    #endregion

    #region Constructors
    public UpdateScheduleRecord()
    {
        FirstRange = 0;
        Description = string.Empty;
        RecordStatus = RecordStatus.Active;

        TableID = TableIndex.Schedule;
        // The body is 1+1+2+18 = 22 bytes, which is 44 hex characters after the header.
        RecordLength = 22;
    } // UpdateScheduleRecord

    public UpdateScheduleRecord(Schedule schedule) : this()
    {
        Description = schedule.Description;
        RecordID = schedule.RecordID;
        FirstRange = schedule.FirstRange;
    }

    /// <summary>
    /// Parse is inherited, so only the 10-character header is read and the schedule fields keep
    /// these defaults.
    /// </summary>
    public UpdateScheduleRecord(string rawData) : this() => _ = Parse(rawData);

    /// <summary>
    /// The base copy constructor does not run the parameterless one: TableID and the low byte of
    /// RecordLength come from the record, and a new random confirmation code is drawn.
    /// </summary>
    public UpdateScheduleRecord(ScheduleRecord record) : base(record)
    {
        Description = record.Description;
        RecordStatus = record.RecordStatus;
        FirstRange = record.FirstRange;
    }
    #endregion

    public override string FormatData()
    {
        var buffer = new StringBuilder();

        _ = buffer.Append(base.FormatData());
        _ = buffer.Append(FormatByte((byte)RecordStatus));
        _ = buffer.Append("00"); // Spare
        _ = buffer.Append(FormatUInt16(FirstRange, true));
        _ = buffer.Append(FormatString(Description, DESCRIPTION_LENGTH));

        return buffer.ToString();
    } // FormatData
}
