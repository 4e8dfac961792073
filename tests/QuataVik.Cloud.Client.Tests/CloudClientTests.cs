/*
 * Runs the cloud and edge clients against a CloudStandIn HTTP server, which the constructor seeds
 * with two keys, two databases and one user, and checks what comes back. Calls made with the
 * application token read and change server state, such as backup settings, user key access, roles
 * and the database log, and later calls in the same test read that state back. Calls made with a
 * user token see only the databases that user was added with. Failures are checked through the
 * status and the server code carried by RESTException.
 */
using System.Net;
using QuataVik.Cloud.Client.Edge;
using QuataVik.Cloud.Client.PRIVIDEX;
using Stubs.Cloud;
using Xunit;

namespace QuataVik.Cloud.Client.Tests;

public class CloudClientTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets its own server with the seeding
    /// below, and Dispose closes it.
    /// </summary>
    private readonly CloudStandIn _server = new("app-token");

    public CloudClientTests()
    {
        // K-100 gives a workstation limit of 3 and K-200 is disabled. Database 7 uses K-100 and
        // database 8 uses K-200. User 41 may open only database 7, and the other tests rely on
        // this.
        _server.AddKey("K-100", 3);
        _server.AddKey("K-200", 1, disabled: true);
        _server.AddDatabase(7, "shop7", "Shop", "http://127.0.0.1:1/svc/", "K-100", 2);
        _server.AddDatabase(8, "other8", "Other", "http://127.0.0.1:1/svc/", "K-200");
        _server.AddUser("user-token", 41, "anna@example.test", 7);
    }

    [Fact]
    public void UserLogsInAndDatabaseBackupsAreKept()
    {
        // The application token is left empty here, so the login is made with the user token
        // alone.
        using var userClient = new CloudClient("", _server.BaseAddress) { UserToken = "user-token" };
        var login = userClient.PRIVIDEX.UserLogin(new UserLoginRequestV2 { Localization = 1, Workstation = "WS1", ProcessId = 5, Application = 3 });

        Assert.Equal("anna@example.test", login.UserName);
        var available = Assert.Single(login.AvailableDatabases);
        Assert.Equal((7, "shop7"), (available.Id, available.Name));

        using var client = new CloudClient("app-token", _server.BaseAddress);
        // The application token gets both seeded databases back, while the user sees only one.
        Assert.Equal(2, client.PRIVIDEX.GetCloudDatabases().Count);
        client.PRIVIDEX.UpdateCloudDatabaseBackupSettings(available.Id, new CloudDatabaseBackupUpdateRequest { DailyBackupEnabled = true, DailyBackupCount = 5 });
        client.PRIVIDEX.CloudDatabaseBackUpCreated(available.Id);
        client.PRIVIDEX.UpdateCloudDatabase(available.Id, new CloudDatabaseUpdateRequest { Caption = "Main shop" });

        var db = client.PRIVIDEX.GetCloudDatabase(available.Id);
        Assert.True(db.DailyBackupEnabled);
        Assert.Equal(5, db.DailyBackupCount);
        // LastBackup is set only after CloudDatabaseBackUpCreated, and the caption change leaves
        // DbName as it was seeded.
        Assert.NotNull(db.LastBackup);
        Assert.Equal("Main shop", db.Caption);
        Assert.Equal("shop7", db.DbName);
    }

    [Fact]
    public void ErrorBodyBecomesRESTExceptionWithServerCode()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress);

        // Database 99 was never added, so the server answers 404 and its error body fills Code and
        // Message.
        var ex = Assert.Throws<RESTException>(() => client.PRIVIDEX.GetCloudDatabase(99));

        Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
        Assert.Equal("DB_NOT_FOUND", ex.Code);
        Assert.Equal("Database not found", ex.Message);
    }

    [Fact]
    public void UnreachableServerGivesRESTExceptionWithoutStatus()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress);
        // Disposing the server before the call leaves nothing listening, so the exception carries
        // the default status and no server code.
        _server.Dispose();

        var ex = Assert.Throws<RESTException>(() => client.PRIVIDEX.GetCloudDatabases());

        Assert.Equal(default, ex.StatusCode);
        Assert.Equal("", ex.Code);
    }

    [Fact]
    public void SelectedDatabaseComesWithItsKeyOnlyToItsUser()
    {
        using var client = new CloudClient("", _server.BaseAddress) { UserToken = "user-token" };
        var login = client.PRIVIDEX.UserLogin(new UserLoginRequestV2 { Localization = 1, Workstation = "WS1", ProcessId = 5, Application = 3 });

        var info = client.PRIVIDEX.GetSelectedDatabaseInfo(login.AvailableDatabases[0].Id);

        Assert.Equal("K-100", Assert.Single(login.AvailableKeys).Serial);
        Assert.Equal(("K-100", 3, false, 7, "shop7"), (info.Key.Serial, info.Key.WSLimit, info.Key.Disabled, info.DBInfo.DBId, info.DBInfo.Database));
        // User 41 was given only database 8's neighbour, database 7, so database 8 is refused with
        // DB_ACCESS. Once a user who may open database 8 signs the requests, the refusal becomes
        // KEY_DISABLED from the disabled K-200. Changing UserToken on the same client is enough to
        // switch users.
        Assert.Equal("DB_ACCESS", Assert.Throws<RESTException>(() => client.PRIVIDEX.GetSelectedDatabaseInfo(8)).Code);
        _server.AddUser("user-token-2", 42, "aram@example.test", 8);
        client.UserToken = "user-token-2";
        Assert.Equal("KEY_DISABLED", Assert.Throws<RESTException>(() => client.PRIVIDEX.GetSelectedDatabaseInfo(8)).Code);
    }

    [Fact]
    public void LicenceIsRefusedAndNotRenewed()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress) { UserToken = "user-token" };

        Guid licenseId = Guid.NewGuid();
        string message = "";

        // No licence is granted here. The ref id comes back as Guid.Empty and the message names
        // the workstation. Renewing an id the server never issued also fails.
        var granted = client.PRIVIDEX.GetOnlineLicense("srv", "WS1", 0, 5, ref licenseId, ref message);

        Assert.False(granted);
        Assert.Equal(Guid.Empty, licenseId);
        Assert.Equal("No licence for WS1", message);
        Assert.False(client.PRIVIDEX.RenewOnlineLicense(Guid.NewGuid(), 5, out _));
    }

    [Fact]
    public void UsersKeyAccessRolesAndDatabaseLogAreKept()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress);
        // The lookup uses different letter case from the seeded e-mail and still finds the one
        // user.
        var user = Assert.Single(client.PRIVIDEX.GetCloudUsersInfo("Anna@example.test"));
        // The user has no entry under K-100 until EditUser grants one.
        Assert.Null(client.PRIVIDEX.GetUser("K-100", user.UserId));

        client.PRIVIDEX.EditUser("K-100", user.UserId, true, false, false);
        client.PRIVIDEX.EditUsersRoles(7, [new CloudUserRoles { UserId = user.UserId, Roles = [new Role { RoleId = 3, Allow = true }] }]);
        client.PRIVIDEX.AddCloudDatabaseLog(7, new CloudDBLogCreationRequest { Action = CloudDBLogAction.Restore, Description = "restored" });

        Assert.Equal((41, "K-100"), (user.UserId, Assert.Single(user.AvailableKeys)));
        Assert.NotNull(client.PRIVIDEX.GetUser("K-100", user.UserId));
        Assert.Equal(3, Assert.Single(client.PRIVIDEX.GetUserRoles(7, user.UserId).Roles).RoleId);
        Assert.Equal(user.UserId, Assert.Single(client.PRIVIDEX.GetUsersRoles(7)).UserId);
        // The log entry is dated today, so a range of today finds it, and a range starting
        // tomorrow with no end finds none.
        var log = Assert.Single(client.PRIVIDEX.GetCloudDBLogInfo(DateTime.Today, DateTime.Today));
        Assert.Equal(("shop7", (short)CloudDBLogAction.Restore), (log.DBName, log.Action));
        Assert.Empty(client.PRIVIDEX.GetCloudDBLogInfo(DateTime.Today.AddDays(1), null));
        client.PRIVIDEX.DeleteUser("K-100", user.UserId);
        Assert.Null(client.PRIVIDEX.GetUser("K-100", user.UserId));
    }

    [Fact]
    public void EdgeListsTheBackupsOfTheUsersDatabases()
    {
        // Two backups belong to database 7 and one belongs to database 8. The user sees only the
        // backups of database 7, and only one of those ends in bak.
        _server.AddBackup(7, "shop7 20261201.bak", new DateTime(2026, 12, 1, 10, 0, 0), "daily");
        _server.AddBackup(7, "shop7 20261202.zip", new DateTime(2026, 12, 2, 10, 0, 0));
        _server.AddBackup(8, "other8 20261201.bak", new DateTime(2026, 12, 1, 11, 0, 0));
        using var edge = new EdgeClient(_server.BaseAddress, "app-token", "user-token");

        var backup = Assert.Single(edge.GetBackupsInfo("bak"));
        // GetBackupsInfoEx(2) returns both backups of database 7, the database added with 2 as its
        // last argument, and 3 matches none. Giving a file name narrows the list to that one
        // backup.
        var byServer = edge.GetBackupsInfoEx(2);

        Assert.Equal(("shop7", "shop7 20261201.bak", "daily"), (backup.DbName, backup.FileName, backup.Comment));
        Assert.Equal(2, byServer.Count);
        Assert.Empty(edge.GetBackupsInfoEx(3));
        Assert.Equal("shop7 20261202.zip", Assert.Single(edge.GetBackupsInfoEx(2, "shop7 20261202.zip")).FileName);
    }

    public void Dispose() => _server.Dispose();
}
