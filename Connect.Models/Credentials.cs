/*
 * Carries a user name and password, and turns them into a URL-encoded form body.
 */
namespace Connect.Models;

public sealed class Credentials
{
    public string Password { get; set; }
    public string UserName { get; set; }

    public Credentials()
    {
        Password = string.Empty;
        UserName = string.Empty;
    }

    public Credentials(string username, string password) : this()
    {
        UserName = username;
        Password = password;
    }

    public static string Serialize(Credentials data)
    {
        // The user name is lowercased before escaping, but the password is kept as typed; for
        // example UserName "Admin" and Password "a&b" give username=admin&password=a%26b.
        return "username=" +
            Uri.EscapeDataString(data.UserName.ToLower()) +
            "&password=" +
            Uri.EscapeDataString(data.Password);
    }
}
