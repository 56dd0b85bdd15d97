namespace Connect.Repositories.Interfaces;

/// <summary>
/// Common bootstrap contract. IFirmwareRepository derives from it.
/// </summary>
public interface IRepository
{
    /// <summary>
    /// Bootstraps the settings with default values
    /// </summary>
    void Init(bool setObjects);
}
