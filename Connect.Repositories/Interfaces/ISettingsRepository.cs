using System.Threading.Tasks;
using Connect.Models.Entities;
using Serilog.Events;


namespace Connect.Repositories.Interfaces;

/// <summary>
/// Like ILoginDataRepository, this repeats Init without deriving from IRepository, so it is not
/// usable as one.
/// </summary>
public interface ISettingsRepository
{
    /// <summary>
    /// Bootstraps the settings with default values
    /// </summary>
    void Init(bool setObjects);

    /// <summary>
    /// No setter is exposed, so callers cannot replace the instance through this interface.
    /// </summary>
    Settings SettingsData { get; }

    /// <summary>
    /// Gets the previously stored settings file
    /// </summary>
    Task<Settings> GetSettingsAsync();

    /// <summary>
    /// Persists the class instance
    /// </summary>
    Task<bool> SaveAsync();

    /// <summary>
    /// Persists the given <paramref name="entity" /> to the file system
    /// </summary>
    Task<bool> SaveAsync(Settings entity);

    /// <summary>
    /// Updates the internal logging level - used for whole-app logging
    /// </summary>
    void UpdateLoggingLevel(LogEventLevel newLevel);
}
