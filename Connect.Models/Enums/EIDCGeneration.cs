namespace Connect.Models.Enums;

/// <summary>
/// enumerates the generation of board
/// </summary>
public enum EIDCGeneration
{
    /// <summary>
    /// eIDC (0)
    /// </summary>
    eIDC32 = 0,
    /// <summary>
    /// Encrypted Plus (1)
    /// </summary>
    EIDCPlus = 1,
    /// <summary>
    /// Board generation 2, following eIDC32 (0) and EIDCPlus (1).
    /// </summary>
    IDC = 2
}
