namespace Connect.Models.Enums;

/// <summary>
/// enumerates the CardReaderMode values
/// </summary>
public enum CardReaderMode
{
    /// <summary>
    /// Off (0) - setMode
    /// </summary>
    Off,
    /// <summary>
    /// Reader (1) - setMode 
    /// </summary>
    Reader,
    /// <summary>
    /// ReaderAndKeypad (2) - setMode 
    /// </summary>
    ReaderAndKeypad,
    /// <summary>
    /// ExitRequest (3) - setMode 
    /// </summary>
    ExitRequest,
    /// <summary>
    /// Keypad (4) - setMode 
    /// </summary>
    Keypad
}
