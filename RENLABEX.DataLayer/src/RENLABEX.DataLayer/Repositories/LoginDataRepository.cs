using Common.Library;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.EntityLayer.REST;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Text.Json;

namespace RENLABEX.DataLayer;

/// <summary>
/// Concrete implementation of the login data repository.
/// </summary>
public class LoginDataRepository : TextRepository, ILoginDataRepository
{
    private ILogger<LoginDataRepository> _logger = NullLogger<LoginDataRepository>.Instance;

    public LoginDataRepository()
        : base()
    {
    }

    /// <summary>
    /// Initializes the repository and sets the login file name.
    /// </summary>
    /// <param name="setObjects">True if it should run initialization code for the repository</param>
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);

        if (setObjects)
        {
            if (_initialized)
            {
                return;
            }

            Filename = "renlabex_login.txt";

            _initialized = true;
        }
    }

    /// <summary>
    /// Retrieves the users login data stored to disk
    /// </summary>
    /// <returns>An instance of the LoginData object</returns>
    public async Task<LoginData> GetAsync()
    {
        var content = string.Empty;
        var currentMethod = nameof(GetAsync);

        try
        {
            if (!File.Exists(FullPath(Filename)))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find Login file, generating new");

                return await GenerateBlankFileAsync();
            }

            content = ReadLines();

            if (string.IsNullOrEmpty(content))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Login file is empty, generating new");

                return await GenerateBlankFileAsync();
            }

            // The JSON literal null deserializes to null here, which is handled below.
            var deserialized = JsonSerializer.Deserialize<LoginData>(content, Global.SerializationOptions);

            if (deserialized == null)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Login file cannot be deserialized, generating new");

                return await GenerateBlankFileAsync();
            }
            else
            {
                return deserialized;
            }
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            // A failed read overwrites the stored login data with a blank record.
            return await GenerateBlankFileAsync();
        }
    }

    /// <summary>
    /// Save the login data to disk
    /// </summary>
    /// <param name="data">The login data object</param>
    /// <returns>Bool indicating successful save</returns>
    public async Task<bool> SaveAsync(LoginData data)
    {
        var currentMethod = nameof(SaveAsync);

        try
        {
            var content = JsonSerializer.Serialize(data, Global.SerializationOptions);
            await WriteLinesAsync(content);

            return true;
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return false;
        }
    }

    /// <summary>
    /// Login to the Garbenia registration service with the given login data
    /// </summary>
    /// <returns>an GarbeniaLoginContract object</returns>
    public async Task<GarbeniaLoginContract> LoginAsync(LoginData loginData)
    {
        var currentMethod = nameof(LoginAsync);

        try
        {
            // The null check sits inside the try. A null argument is therefore logged and returned
            // as a contract carrying the exception message, not thrown.
            ArgumentNullException.ThrowIfNull(loginData, nameof(loginData));

            return await ConnectionManager.LoginAsync(loginData);
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return new GarbeniaLoginContract(e.Message);
        }
    }

    private async Task<LoginData> GenerateBlankFileAsync()
    {
        var data = new LoginData();

        // The save result is ignored, so blank data is returned even if writing failed.
        await SaveAsync(data);

        return data;
    }
}
