/*
 * Loads, saves and submits login data that is split over two JSON files. A site-specific file,
 * named by the site repository from the base name, holds the site part, and the base file holds
 * the rest. Reading takes the site part first and loads it into the base data, so a missing, empty
 * or unreadable base file still gives login data carrying the current site's information. Each of
 * those failures falls back to a fresh blank record, which is written straight back to both files.
 */
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.REST.Response;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.Repositories;

/// <summary>
/// LoginDataRepository - File read / write
/// </summary>
public sealed class LoginDataRepository : BaseRepository, Interfaces.ILoginDataRepository
{
    #region Private variables

    private ILogger<LoginDataRepository> _logger;
    /// <summary>
    /// Resolved through Lazy, so the site repository's Value is only created when a filename is
    /// first needed in GetAsync or SaveAsync.
    /// </summary>
    private Lazy<ISiteRepository> _siteRepository;
    private readonly string _baseFilename;

    #endregion

    #region Init functions

    public LoginDataRepository(ILogger<LoginDataRepository> logger, IConnectionManager connectionManager, Lazy<ISiteRepository> siteRepository)
        : base(logger, connectionManager)
    {
        _logger = logger;
        _siteRepository = siteRepository;
        _baseFilename = "login.json";
    }

    /// <summary>
    /// Initializes the with settings.
    /// </summary>
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);
        if (setObjects)
        {
            // Filename is set only on the first call with setObjects true; repeat calls, and calls
            // with false, do nothing beyond the base class.
            if (_initialized) return;

            Filename = _baseFilename;

            _initialized = true;
        }
    }
    /// <summary>
    /// The site-specific name is asked of the site repository on every call rather than cached.
    /// </summary>
    private string GetFilename() => _siteRepository.Value.GetSiteSpecificFilename(_baseFilename);
    #endregion

    #region File Read / Write

    /// <summary>
    /// Get the login data file as an Entities
    /// This data is for login only, and the password is encrypted
    /// </summary>
    /// <returns>A Task&lt;LoginData&gt; containing the login data, or a blank one if the file doesn't exist</returns>
    public async Task<LoginData> GetAsync()
    {
        string data = string.Empty;
        const string currentMethod = nameof(GetAsync);
        // Starts as a default record so the catch block can still build a blank file if the
        // failure comes before the site file is read; once the site file has been read, a later
        // failure keeps that site data.
        LoginData_Site siteData = new();

        try
        {
            string fn = GetFilename();

            if (!File.Exists(FullPath(fn)))
            {
                // A missing site file gives an initialized site record rather than an error, and
                // reading goes on to the base file.
                siteData = new LoginData_Site(initialize: true);
            }
            else
            {
                data = ReadLines(fn);

                LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Site Login file found, content read", data);

                if (string.IsNullOrEmpty(data))
                {
                    siteData = new LoginData_Site(initialize: true);

                    LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Site Login file is empty");
                }
                else
                {
                    siteData = LoginData_Site.Deserialize(data);
                }
            }

            // The second file uses the unmodified base name, so its name does not depend on the
            // site.
            fn = _baseFilename;
            if (!File.Exists(FullPath(fn)))
            {
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Login file is missing, generating new");

                return await GenerateBlankFileAsync(siteData);
            }

            data = ReadLines(fn);

            if (string.IsNullOrEmpty(data))
            {
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Login file is empty, generating new");

                return await GenerateBlankFileAsync(siteData);
            }

            var result = LoginData.Deserialize(data);
            // A deserialized result that reports itself empty is handled like a missing file.
            if (result.IsEmpty)
            {
                LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Login file cannot be deserialized, generating new", data);

                return await GenerateBlankFileAsync(siteData);
            }

            result.LoadSiteInformation(siteData);
            // DevMode always comes from the application settings, overriding whatever the file
            // held.
            result.DevMode = AppSettings.DevMode;
            return result;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, data, ex);
            // The fallback saves the blank record, so both files are overwritten.
            return await GenerateBlankFileAsync(siteData);
        }
    }

    /// <summary>
    /// Save to local file.
    /// </summary>
    /// <param name="data">The entity to save.</param>
    /// <returns>Task&lt;System.Boolean&gt;.</returns>
    public async Task<bool> SaveAsync(LoginData data)
    {
        const string currentMethod = nameof(SaveAsync);

        try
        {
            // The site part is written first; if that write throws, the base file is not written
            // and false is returned.
            string str = LoginData_Site.Serialize(new LoginData_Site(data));
            var fn = GetFilename();
            await WriteLinesAsync(fn, str);

            str = LoginData.Serialize(data);
            fn = _baseFilename;
            await WriteLinesAsync(fn, str);
            return true;
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            return false;
        }
    }

    /// <summary>
    /// Logins to the registration using the loginData provided
    /// The repository handles the relevant file saving and retrieving
    /// </summary>
    /// <returns></returns>
    public async Task<GarbeniaLoginContract> LoginAsync(LoginData loginData)
    {
        const string currentMethod = nameof(LoginAsync);
        try
        {
            return await ConnectionManager.LoginAsync(loginData);
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            // Failures are returned as a contract built from the exception message instead of
            // being thrown.
            return new GarbeniaLoginContract(ex.Message);
        }
    }

    #endregion File Read / Write

    #region

    private async Task<LoginData> GenerateBlankFileAsync(LoginData_Site siteData)
    {
        LoginData data = new();

        data.LoadSiteInformation(siteData);
        data.DevMode = AppSettings.DevMode;

        // The save result is not checked, so the blank data is returned whether or not it reached
        // disk.
        await SaveAsync(data);
        return data;
    }

    #endregion
}
