/*
 * Declares loading and saving of SearchData. GetAsync returns a nullable result and takes a flag
 * about remembered devices.
 */
using RENLABEX.EntityLayer.Entities;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface ISearchRepository
    {
        void Init(bool setObjects);
        Task<SearchData?> GetAsync(bool hasRememberedDevices);
        Task<bool> SaveAsync(SearchData entity);
    }
}
