// Stand-in for the Dropbox.Api package (the Dropbox cloud file store): the account of the local
// store, whose e-mail is the one the client was given from its setting.
namespace Dropbox.Api.Users;

public sealed class UsersUserRoutes
{
    private readonly string _email;

    internal UsersUserRoutes(string email)
    {
        _email = email;
    }

    public Task<FullAccount> GetCurrentAccountAsync()
    {
        return Task.FromResult(new FullAccount(_email));
    }
}

public sealed class FullAccount
{
    internal FullAccount(string email)
    {
        Email = email;
    }

    public string Email { get; }
}
