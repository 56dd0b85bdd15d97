using System.Threading.Tasks;
using Connect.Models.Entities;
using Connect.Models.REST.Response;

namespace Connect.Repositories.Interfaces;

/// <summary>
/// Declares its own Init with the same signature as IRepository but does not derive from it. An
/// instance therefore cannot be passed where an IRepository is expected.
/// </summary>
public interface ILoginDataRepository
{
    /// <summary>
    /// Bootstraps the settings with default values
    /// </summary>
    void Init(bool setObjects);

    /// <summary>
    /// Gets the <see cref="LoginData" />
    /// </summary>
    Task<LoginData> GetAsync();

    /// <summary>
    /// Saves the given <see cref="LoginData" />
    /// </summary>
    Task<bool> SaveAsync(LoginData entity);

    /// <summary>
    /// Queries the Garbenia auth server for validaity of the given username and password
    /// (if username and password were given), or for validity of the registration account
    /// (if no username and password were given)
    /// </summary>
    /// <param name="login">A <see cref="LoginData" /> entity with login information</param>
    /// <returns>An <see cref="GarbeniaLoginContract" /> with success information</returns>
    Task<GarbeniaLoginContract> LoginAsync(LoginData login);
}
