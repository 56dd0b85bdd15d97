/*
 * Holds one database's name, record size, capacity, open flag and record count for JSON transfer;
 * the constructor starts every field at empty, zero or "false".
 */
using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

public sealed class DatabaseEntry
{
    public string DatabaseName { get; set; }
    public int RecordSize { get; set; }
    public int MaxRecords { get; set; }
    public string KeepOpen { get; set; }

    /// <summary>
    /// Read and written in JSON under the name "nbRecords" instead of the property name.
    /// </summary>
    [JsonPropertyName("nbRecords")]
    public int NumberOfRecords { get; set; }

    public DatabaseEntry()
    {
        DatabaseName = string.Empty;
        RecordSize = 0;
        MaxRecords = 0;
        // KeepOpen holds its flag as text, so the default is the string "false", not a bool.
        KeepOpen = "false";
        NumberOfRecords = 0;
    }
}
