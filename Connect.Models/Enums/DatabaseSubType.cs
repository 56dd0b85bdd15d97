namespace Connect.Models.Enums;

/// <summary>
/// enumerates eof attributes files for transfer
/// </summary>
public enum DatabaseSubType : byte
{
    /// <summary>
    /// NOT_SET (0) - starting value
    /// </summary>
    NOT_SET = 0, // starting value
    /// <summary>
    /// ATTRIBUTES_FILE (1) - #PROGRAMVATTR_TOK
    /// </summary>
    ATTRIBUTES_FILE = 1,
    /// <summary>
    /// DATABASE_FILE (2) - #PROGRAMVDATA_TOK
    /// </summary>
    DATABASE_FILE = 2 // DATABASE_FILE for a cmd_ invocation context.
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
