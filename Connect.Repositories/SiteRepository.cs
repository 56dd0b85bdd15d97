/*
 * Tracks which site the app is on, identified by the active network, and keeps a list of known
 * sites in a JSON file. DetectCurrentSiteAsync finds or creates the site for the active network
 * and stores it as the current site. GetSiteSpecificFilename then uses that site to give other
 * repositories per-site file names. Saving and deleting read the whole list, change it in memory
 * and write it all back; deleting also removes that site's discover and devices files. Without an
 * active gateway, or on an error during detection, the current site becomes empty and file names
 * fall back to their base form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.Repositories
{
    public sealed class SiteRepository : BaseRepository, ISiteRepository
    {
        #region Attributes

        /// <summary>
        /// Name of the file holding the list of known sites; every read here uses it directly.
        /// </summary>
        private readonly string _sitesFilename;
        /// <summary>
        /// Current site; while it is empty, the public GetSiteSpecificFilename returns base names
        /// unchanged.
        /// </summary>
        private Site _currentSite;
        private ILogger<SiteRepository> logger;
        /// <summary>
        /// Used here only to read the available networks when detecting the site.
        /// </summary>
        private IDeviceRepository _deviceRepository;
        #endregion

        #region Properties

        public Site CurrentSite => _currentSite;

        #endregion

        #region Constructors

        public SiteRepository(ILogger<SiteRepository> logger, IConnectionManager connectionManager, IDeviceRepository devices)
            : base(logger, connectionManager)
        {
            this.logger = logger;
            _deviceRepository = devices;
            _sitesFilename = "sites.json";
            _currentSite = new Site(true);
        }

        #endregion

        #region Public Methods

        public override void Init(bool setObjects)
        {
            base.Init(setObjects);

            if (setObjects)
            {
                // Guard makes the file name setup run once; later calls only repeat base.Init.
                if (_initialized)
                {
                    return;
                }

                Filename = _sitesFilename;

                // Flags the service as being initialized
                _initialized = true;
            }

            return;
        }

        /// <summary>
        /// Sites are matched by an ID generated from the active network's Id, so returning to the
        /// same network finds the same entry. A match gets its LastVisited refreshed; otherwise a
        /// new site is built from the network's start address, Id and name. Either way the site is
        /// saved before it becomes current.
        /// </summary>
        public async Task<Site> DetectCurrentSiteAsync()
        {
            var currentMethod = "DetectCurrentSiteAsync";
            LogInformation(DisplayStrings.LogMethod, currentMethod);
            
            try
            {
                // Get the current gateway address
                var activeNet = _deviceRepository.AvailableNetworks.GetActive();

                // An empty network, or one without an active gateway, yields an empty site, so
                // site-specific file names revert to their base names.
                if (activeNet.IsEmpty || !activeNet.HasActiveGateway)
                {
                    LogInformation(DisplayStrings.LogMethod, "No active gateway found, unable to detect site");
                    _currentSite = new Site { IsEmpty = true };
                    return _currentSite;
                }
                
                var gatewayAddress = activeNet.StartAddress;
                var siteId = Site.GenerateSiteId(activeNet.Id);

                // Try to find existing site
                var sites = await GetAllSitesAsync();
                // If the file holds several entries with the same ID, the first one is used.
                var existingSite = sites.FirstOrDefault(s => s.Id == siteId);
                
                if (existingSite != null)
                {
                    // Update last visited
                    existingSite.LastVisited = DateTime.Now;
                    await SaveSiteAsync(existingSite);
                    _currentSite = existingSite;
                    LogInformation(DisplayStrings.LogMethod, $"Detected existing site: {existingSite.DisplayName}");
                }
                else
                {
                    // Create new site
                    var newSite = new Site(gatewayAddress, activeNet.Id)
                    {
                        FriendlyName = activeNet.Name,
                        CreatedDate = DateTime.Now,
                        LastVisited = DateTime.Now
                    };
                    
                    await SaveSiteAsync(newSite);
                    _currentSite = newSite;
                    LogInformation(DisplayStrings.LogMethod, $"Created new site: {newSite.DisplayName}");
                }
                
                return _currentSite;
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                _currentSite = new Site { IsEmpty = true };
                return _currentSite;
            }
        }

        /// <summary>
        /// Returns an empty list when the file is missing, empty, or cannot be read or parsed, so
        /// callers cannot tell a missing file from a read failure. Nothing is awaited inside, so it
        /// completes synchronously.
        /// </summary>
        public async Task<List<Site>> GetAllSitesAsync()
        {
            var currentMethod = "GetAllSitesAsync";
            
            LogInformation(DisplayStrings.LogMethod, currentMethod);
            
            var sites = new List<Site>();
            
            try
            {
                if (!File.Exists(FullPath(_sitesFilename)))
                {
                    LogInformation(DisplayStrings.LogMethod, "Sites file not found");
                    return sites;
                }

                var content = ReadLines(_sitesFilename);
                
                if (string.IsNullOrEmpty(content))
                {
                    LogInformation(DisplayStrings.LogMethod, "Sites file is empty");
                    return sites;
                }

                sites = Site.DeserializeList(content);
                
                return sites;
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                return sites;
            }
        }

        /// <summary>
        /// Every entry with the same ID is removed and the given site is appended. Duplicates
        /// therefore collapse to one, and the saved site moves to the end of the list.
        /// </summary>
        public async Task<bool> SaveSiteAsync(Site site)
        {
            var currentMethod = "SaveSiteAsync";
            
            LogInformation(DisplayStrings.LogMethod, currentMethod);
            
            try
            {
                var sites = await GetAllSitesAsync();
                
                // Remove existing site with same ID
                sites.RemoveAll(s => s.Id == site.Id);
                
                // Add updated site
                sites.Add(site);
                
                var content = Site.Serialize(sites);
                await WriteLinesAsync(content);
                
                return true;
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                return false;
            }
        }
        
        /// <summary>
        /// Removes the site from the list, then deletes its per-site discover and devices files,
        /// named with the same scheme as GetSiteSpecificFilename. A missing file is skipped. An
        /// exception at any step is logged and returns false, and steps already done stay done.
        /// </summary>
        public async Task<bool> DeleteSiteAsync(string siteId)
        {
            var currentMethod = "DeleteSiteAsync";
            
            LogInformation(DisplayStrings.LogMethod, currentMethod, siteId);
            
            try
            {
                var sites = await GetAllSitesAsync();
                sites.RemoveAll(s => s.Id == siteId);
                
                var content = Site.Serialize(sites);
                await WriteLinesAsync(content);
                
                // Also delete site-specific discover file
                var discoverFilename = GetSiteSpecificFilename("discover.json", siteId);
                var discoverFullPath = FullPath(discoverFilename);
                
                if (File.Exists(discoverFullPath))
                {
                    File.Delete(discoverFullPath);
                    LogInformation(DisplayStrings.LogMethod, "Deleted file: " + discoverFilename);
                }
                
                // Also delete site-specific Devices file
                var devicesFilename = GetSiteSpecificFilename("devices.jsont", siteId);
                var devicesFullPath = FullPath(devicesFilename);
                
                if (File.Exists(devicesFullPath))
                {
                    File.Delete(devicesFullPath);
                    LogInformation(DisplayStrings.LogMethod, "Deleted file: " + devicesFilename);
                }
                
                return true;
            }
            catch (Exception ex)
            {
                LogException(logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// With current site ID A1, discover.json becomes discover_A1.json; with an empty current
        /// site the name is returned as is.
        /// </summary>
        public string GetSiteSpecificFilename(string baseFilename)
        {
            if (_currentSite.IsEmpty)
            {
                return baseFilename;
            }
            
            return GetSiteSpecificFilename(baseFilename, _currentSite.Id);
        }

        /// <summary>
        /// Inserts an underscore and the site ID before the extension. Path.GetExtension keeps the
        /// dot, so report.txt with ID A1 becomes report_A1.txt, and a name without an extension
        /// just gets the suffix.
        /// </summary>
        private static string GetSiteSpecificFilename(string baseFilename, string siteId)
        {
            var extension = Path.GetExtension(baseFilename);
            var nameWithoutExt = Path.GetFileNameWithoutExtension(baseFilename);
            
            return $"{nameWithoutExt}_{siteId}{extension}";
        }
        #endregion
    }
}
