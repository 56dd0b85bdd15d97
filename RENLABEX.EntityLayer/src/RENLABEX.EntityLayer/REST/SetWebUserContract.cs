/*
 * Web user credentials payload holding a user name and password; the default constructor sets both
 * to empty strings.
 */
namespace RENLABEX.EntityLayer.REST;

public class SetWebUserContract
{
    public SetWebUserContract()
    {
        User = string.Empty;
        Password = string.Empty;
    }

    public SetWebUserContract(string user, string password)
    {
        User = user;
        Password = password;
    }

    public string Password { get; set; }

    public string User { get; set; }
}
