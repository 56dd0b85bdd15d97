/*
 * Declares an asynchronous contract for site records: initialization, a current-site property with
 * async detection, listing, saving and deleting by string id, and per-site filename derivation.
 */
using Connect.Models.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Connect.Repositories.Interfaces;

public interface ISiteRepository
{
    void Init(bool setObjects);

    Site CurrentSite { get; }

    Task<Site> DetectCurrentSiteAsync();
    Task<List<Site>> GetAllSitesAsync();
    Task<bool> SaveSiteAsync(Site site);
    Task<bool> DeleteSiteAsync(string siteId);
    string GetSiteSpecificFilename(string baseFilename);
}
