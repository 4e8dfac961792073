/*
 * Drives ApiClient over HTTP against a server object that the constructor seeds with one user and
 * two data sets, Banks and Users. Each column is given as a name paired with a number, and each
 * row as values in column order. Most tests first call LogInAsync, which copies the returned
 * access token onto the client; a call made without it is refused with 401. Server failures come
 * back as ApiException, carrying the status code, the message and, for REST errors, a title.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Client.Models.Documents;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Common.Models.Documents;
using Stubs.AppServer;
using Xunit;

namespace QuataVik.SME.Client.Tests;

public class ApiClientTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own server and data, which
    /// Dispose releases.
    /// </summary>
    private readonly AppServerStandIn _server = new();
    private readonly ApiClient _client;

    public ApiClientTests()
    {
        _server.AddUser("id-token-1", 7, "Anna");
        // The second bank's null SWIFTCODE must come back as null, and the third caption checks
        // that non-Latin text survives the round trip.
        _server.AddDataSet("Banks", [("Code", 0), ("Caption", 0), ("SWIFTCODE", 0)],
        [
            ["22000", "First bank", "FBAMAM22"],
            ["16000", "Second bank", null],
            ["11500", "Третий банк", "TBAMAM22"],
        ]);
        // Row 9 is the one the filtered-list test expects, and row 8 is the one read by key.
        _server.AddDataSet("Users", [("UserId", 9), ("Name", 0), ("Caption", 0), ("Login", 7)],
        [
            [7, "anna", "Anna", true],
            [8, "aram", "Aram", false],
            [9, "lilit", "Lilit", true],
        ]);
        // The client starts without a token; only LogInAsync gives it one.
        _client = new ApiClient(_server.BaseUrl, null, null, null) { Culture = new System.Globalization.CultureInfo("hy-AM") };
    }

    public void Dispose() => _server.Dispose();

    private async Task LogInAsync()
    {
        // The id token must match the one given to AddUser. The access token in the reply is what
        // authorizes every later call.
        var login = await _client.Authentication.AuthenticateB2CAsync("id-token-1", 3, AppType.Forms, "1.0", "pc", 1);
        _client.Token = login.AccessToken;
    }

    [Fact]
    public async Task LogInReturnsTheUserAndAToken()
    {
        // The reply carries the user id and name that AddUser registered for this id token.
        var login = await _client.Authentication.AuthenticateB2CAsync("id-token-1", 3, AppType.Forms, "1.0", "pc", 1);

        Assert.Equal("Anna", login.UserName);
        Assert.Equal(7, login.UserId);
        Assert.False(string.IsNullOrEmpty(login.AccessToken));
    }

    [Fact]
    public async Task StoredDocumentIsReadBackAsItsOwnType()
    {
        await LogInAsync();
        var document = new TaxDocument { DocNum = "A-15", DocDate = new DateOnly(2026, 3, 5), TotalSum = 1250.5m, Comment = "Կոմենտ" };

        // StoreAsync returns the document with its ISN assigned. LoadAsync gets only that ISN and
        // still yields a TaxDocument, so the concrete type is recovered from the stored data.
        var stored = await _client.DocumentRoutes.StoreAsync(new DocumentStoreRequestModel<TaxDocument> { Document = document });
        var loaded = await _client.DocumentRoutes.LoadAsync(stored.Document.ISN);

        var tax = Assert.IsType<TaxDocument>(loaded);
        Assert.NotEqual(Guid.Empty, tax.ISN);
        Assert.Equal(("A-15", new DateOnly(2026, 3, 5), 1250.5m, "Կոմենտ"), (tax.DocNum, tax.DocDate, tax.TotalSum, tax.Comment));
    }

    [Fact]
    public async Task DirectoryRowsComeThroughTheBinaryReader()
    {
        await LogInAsync();
        var banks = new BanksDataProvider(_client) { Settings = new ExecutionSettings() };

        // Rows arrive in server order, with Code, Caption and SWIFTCODE filled as typed properties
        // from the binary row stream.
        var result = await banks.LongExecuteAsync(new BanksDataProvider.Param(), banks.Settings);

        Assert.Equal(["22000", "16000", "11500"], result.Rows.Select(r => r.Code));
        Assert.Equal("Третий банк", result.Rows[2].Caption);
        Assert.Null(result.Rows[1].SWIFTCODE);
    }

    [Fact]
    public async Task RowsSentInPartsAreAllRead()
    {
        await LogInAsync();
        // A fetch size of 1 splits the three banks into parts, all of which must be read. Once the
        // rows are complete, the result's Reader is null.
        var banks = new BanksDataProvider(_client) { Settings = new ExecutionSettings { FirstFetchSize = 1, FetchSize = 1 } };

        var result = await banks.LongExecuteAsync(null, banks.Settings);

        Assert.Equal(["22000", "16000", "11500"], result.Rows.Select(r => r.Code));
        Assert.Null(result.Reader);
    }

    [Fact]
    public async Task FailedDataJobRaisesTheServerMessage()
    {
        await LogInAsync();
        var job = Guid.NewGuid();
        // The provider is given a JobId the server does not know. After the failure the provider
        // has reset JobId to Guid.Empty.
        var banks = new BanksDataProvider(_client) { Settings = new ExecutionSettings(), JobId = job };

        var error = await Assert.ThrowsAsync<ApiException>(() => banks.LongExecuteAsync(null, banks.Settings));

        Assert.Equal($"Job {job} not found", error.Message);
        Assert.Equal(Guid.Empty, banks.JobId);
    }

    [Fact]
    public async Task ServerErrorBecomesApiException()
    {
        await LogInAsync();
        var missing = Guid.NewGuid();

        // The 404 keeps the server's message and title and is flagged as a REST exception.
        var error = await Assert.ThrowsAsync<ApiException>(() => _client.DocumentRoutes.LoadAsync(missing));

        Assert.Equal(404, error.StatusCode);
        Assert.Equal($"Document {missing} not found", error.Message);
        Assert.True(error.IsRestException);
        Assert.Equal("Document", error.Title);
    }

    [Fact]
    public async Task UnauthorizedCallIsReportedAsUnauthorized()
    {
        // LogInAsync is not called here, so the request goes out without a token.
        var error = await Assert.ThrowsAsync<ApiException>(() => _client.DocumentRoutes.LoadAsync(Guid.NewGuid()));

        Assert.Equal(401, error.StatusCode);
        Assert.Equal("Unauthorized", error.Message);
    }

    [Fact]
    public async Task StartGetsAnApplicationTokenAndTheDatabaseUpgrade()
    {
        await LogInAsync();
        // Only workstation fp-1 is registered, so asking for an fp-2 token fails with 403. With
        // versions 7.2 and 7.1 set, the upgrade is reported from 7.1 to 7.2.
        _server.AddWorkstation("fp-1");
        _server.SetVersions("7.2", "7.1");

        Assert.Equal(3, _client.ApplicationToken.GetApplicationToken("fp-1").Split('.').Length);
        Assert.Equal("7.1 -> 7.2", _client.AppManager.CheckDbUpgrade());
        Assert.Equal(403, Assert.Throws<ApiException>(() => _client.ApplicationToken.GetApplicationToken("fp-2")).StatusCode);
    }

    [Fact]
    public async Task ListRowsAreReadByKeyWithTheAskedColumns()
    {
        await LogInAsync();
        var users = new UsersDataProvider(_client);

        // Key 8 is read with only UserId and Name asked for, so Caption stays null even though the
        // server holds it.
        var rows = users.Execute(new UsersDataProvider.Param(), new ExecutionSettings(), [8], false, ["UserId", "Name"]).Rows;

        var row = Assert.Single(rows);
        Assert.Equal((8, "aram", null), (row.UserId, row.Name, row.Caption));
    }

    [Fact]
    public async Task ListJobIsFilteredByItsParametersAndReportsItsProgress()
    {
        await LogInAsync();
        var users = new UsersDataProvider(_client) { Settings = new ExecutionSettings { ShowProgress = true, UseRowsBinarySerializer = true } };
        var param = new UsersDataProvider.Param { UserId = 9 };
        HashSet<string> columns = ["UserId", "Caption"];

        // The schema and job id returned here are copied onto the provider, so LongExecuteAsync
        // reads this job's rows. The UserId 9 filter leaves one row. Name was not among the asked
        // columns and stays null. ShowProgress makes the result carry progress with an end date.
        var job = users.GetSchemaAndEnqueue(param, users.Settings, columns);
        (users.Schema, users.JobId) = (job.Schema, job.Id);
        var result = await users.LongExecuteAsync(param, users.Settings, null, false, columns);

        var row = Assert.Single(result.Rows);
        Assert.Equal((9, null, "Lilit"), (row.UserId, row.Name, row.Caption));
        Assert.NotNull(result.Progress?.EndDate);
    }
}
