// Stand-in for the Dropbox.Api package (the Dropbox cloud file store, which no registry serves): the
// client that 021's backups use, with the store kept in a local folder. The folder is chosen by the
// setting DROPBOX_LOCAL_DIR (environment variable; else "DropboxLocal" under the user's local
// application data) and stands for the root of the account; any non-empty access token opens it.
// The account's e-mail is the setting DROPBOX_LOCAL_EMAIL. Only the members 021 calls.
using Dropbox.Api.Files;
using Dropbox.Api.Users;

namespace Dropbox.Api;

public sealed class DropboxClient : IDisposable
{
    public DropboxClient(string oauth2AccessToken)
    {
        if (string.IsNullOrWhiteSpace(oauth2AccessToken))
        {
            throw new ArgumentException("An access token is required.", nameof(oauth2AccessToken));
        }
        string root = Environment.GetEnvironmentVariable("DROPBOX_LOCAL_DIR");
        if (string.IsNullOrWhiteSpace(root))
        {
            root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DropboxLocal");
        }
        root = Path.GetFullPath(root);
        Directory.CreateDirectory(root);
        Files = new FilesUserRoutes(root);
        Users = new UsersUserRoutes(Environment.GetEnvironmentVariable("DROPBOX_LOCAL_EMAIL"));
    }

    public FilesUserRoutes Files { get; }

    public UsersUserRoutes Users { get; }

    public void Dispose()
    {
    }
}
