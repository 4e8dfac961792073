using System.Net;
using QuataVik.Cloud.Client.PRIVIDEX;
using Stubs.Cloud;
using Xunit;

namespace QuataVik.Cloud.Client.Tests;

public class CloudClientTests : IDisposable
{
    private readonly CloudStandIn _server = new("app-token");

    public CloudClientTests()
    {
        _server.AddDatabase(7, "shop7", "Shop", "http://127.0.0.1:1/svc/");
        _server.AddDatabase(8, "other8", "Other", "http://127.0.0.1:1/svc/");
        _server.AddUser("user-token", 41, "anna@example.test", 7);
    }

    [Fact]
    public void UserLogsInAndDatabaseBackupsAreKept()
    {
        using var userClient = new CloudClient("", _server.BaseAddress) { UserToken = "user-token" };
        var login = userClient.PRIVIDEX.UserLogin(new UserLoginRequestV2 { Localization = 1, Workstation = "WS1", ProcessId = 5, Application = 3 });

        Assert.Equal("anna@example.test", login.UserName);
        var available = Assert.Single(login.AvailableDatabases);
        Assert.Equal((7, "shop7"), (available.Id, available.Name));

        using var client = new CloudClient("app-token", _server.BaseAddress);
        Assert.Equal(2, client.PRIVIDEX.GetCloudDatabases().Count);
        client.PRIVIDEX.UpdateCloudDatabaseBackupSettings(available.Id, new CloudDatabaseBackupUpdateRequest { DailyBackupEnabled = true, DailyBackupCount = 5 });
        client.PRIVIDEX.CloudDatabaseBackUpCreated(available.Id);
        client.PRIVIDEX.UpdateCloudDatabase(available.Id, new CloudDatabaseUpdateRequest { Caption = "Main shop" });

        var db = client.PRIVIDEX.GetCloudDatabase(available.Id);
        Assert.True(db.DailyBackupEnabled);
        Assert.Equal(5, db.DailyBackupCount);
        Assert.NotNull(db.LastBackup);
        Assert.Equal("Main shop", db.Caption);
        Assert.Equal("shop7", db.DbName);
    }

    [Fact]
    public void ErrorBodyBecomesRESTExceptionWithServerCode()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress);

        var ex = Assert.Throws<RESTException>(() => client.PRIVIDEX.GetCloudDatabase(99));

        Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
        Assert.Equal("DB_NOT_FOUND", ex.Code);
        Assert.Equal("Database not found", ex.Message);
    }

    [Fact]
    public void UnreachableServerGivesRESTExceptionWithoutStatus()
    {
        using var client = new CloudClient("app-token", _server.BaseAddress);
        _server.Dispose();

        var ex = Assert.Throws<RESTException>(() => client.PRIVIDEX.GetCloudDatabases());

        Assert.Equal(default, ex.StatusCode);
        Assert.Equal("", ex.Code);
    }

    public void Dispose() => _server.Dispose();
}
