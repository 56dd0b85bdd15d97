/*
 * Declares settings persistence: a cached nullable Settings property, two save overloads, and a
 * runtime change of the Serilog minimum level.
 */
using RENLABEX.EntityLayer.Entities;
using Serilog.Events;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface ISettingsRepository
    {
        void Init(bool setObjects);
        Settings? Settings { get; }
        Task<Settings?> GetSettingsAsync();
        Task<bool> SaveAsync();
        Task<bool> SaveAsync(Settings entity);
        void UpdateLoggingLevel(LogEventLevel newLevel);
    }
}
