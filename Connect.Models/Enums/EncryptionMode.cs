namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the encryption mode.
/// </summary>
public enum EncryptionMode
{
    /// <summary>
    /// AES 128 mode
    /// </summary>
    AES128_CBC_ZerosPadding = 0,
    /// <summary>
    /// AES 192 mode
    /// </summary>
    AES192_CBC_ZerosPadding = 1,
    /// <summary>
    /// AES 256 mode (default)
    /// </summary>
    AES256_CBC_ZerosPadding = 2
}
