/*
 * Declares loading and saving of login data and logging in with it. LoginAsync may return null, so
 * callers must handle that.
 */
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.REST;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface ILoginDataRepository
    {
        void Init(bool setObjects);
        Task<LoginData?> GetAsync();
        Task<bool> SaveAsync(LoginData entity);
        Task<GarbeniaLoginContract?> LoginAsync(LoginData login);
    }
}
