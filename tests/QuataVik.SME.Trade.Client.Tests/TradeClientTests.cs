/*
 * Runs TradeClient against a server object seeded with one user and a Banks data set. The
 * constructor logs in with the blocking call and stores the token, so every test runs signed in.
 * The tests list a trade directory and store and load a trade document both asynchronously and
 * blocking. They also check document numbering and type checks on load, and a directory card with
 * a duplicate code.
 */
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Client.Models.Documents;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using Stubs.AppServer;
using Xunit;

namespace QuataVik.SME.Trade.Client.Tests;

public class TradeClientTests : IDisposable
{
    private readonly AppServerStandIn _server = new();
    private readonly TradeClient _client;

    public TradeClientTests()
    {
        _server.AddUser("id-token-2", 4, "Aram");
        _server.AddDataSet("Banks", [("Code", 0), ("Caption", 0), ("SWIFTCODE", 0)], [["22000", "First bank", "FBAMAM22"], ["16000", "Second bank", null]]);
        _client = new TradeClient(_server.BaseUrl, null, null, null) { Culture = new System.Globalization.CultureInfo("ru-RU") };
        // The token is stored before any test method runs, so no test needs its own login.
        _client.Token = _client.Authentication.AuthenticateB2C("id-token-2", 1, AppType.Forms, "1.0", "pc", 1).AccessToken;
    }

    public void Dispose() => _server.Dispose();

    [Fact]
    public async Task TradeDirectoryIsListed()
    {
        var banks = await _client.Directories.GetBanksAsync();

        // Directory rows are read back in server order.
        Assert.Equal(["22000", "16000"], banks.Select(b => b.Code));
        Assert.Equal("FBAMAM22", banks[0].SWIFTCODE);
    }

    [Fact]
    public async Task TradeDocumentIsReadBackAsItsTradeType()
    {
        var cashIn = new CashIn { DocNum = "17", DocDate = new DateOnly(2026, 12, 1), Summ = 5000m, PayerName = "Aram", CashDesk = "01" };

        var stored = await _client.DocumentRoutes.StoreAsync(new DocumentStoreRequestModel<CashIn> { Document = cashIn });
        // Given only the ISN, LoadAsync returns a CashIn, so the trade document type is recovered.
        var loaded = await _client.DocumentRoutes.LoadAsync(stored.Document.ISN);

        var read = Assert.IsType<CashIn>(loaded);
        Assert.Equal(("17", 5000m, "Aram", "01"), (read.DocNum, read.Summ, read.PayerName, read.CashDesk));
    }

    [Fact]
    public void NewDocumentIsCreatedNumberedStoredAndLoadedByItsType()
    {
        var type = DocumentTypeSE.CashIn.Value;
        // With the type registered by class name, Create returns a CashIn for it.
        _server.AddDocumentType(type, nameof(CashIn));

        var created = Assert.IsType<CashIn>(_client.DocumentRoutes.Create(type));
        // The first number handed out is 1. Storing the document moves the next number to 2.
        created.DocNum = _client.DocumentRoutes.GetNextDocNum(type, "").Key;
        created.Summ = 700m;
        var stored = _client.DocumentRoutes.Store(new DocumentStoreRequestModel<CashIn> { Document = created });
        var loaded = _client.DocumentRoutes.Load<CashIn>(stored.Document.ISN, type, true);

        Assert.Equal(("1", 700m, type), (loaded.DocNum, loaded.Summ, loaded.POType));
        Assert.Equal("2", _client.DocumentRoutes.GetNextDocNum(type, "").Key);
        // Loading the same ISN under the next type number fails, so Load checks the type as well
        // as the ISN.
        Assert.Throws<QuataVik.SME.Client.ApiException>(() => _client.DocumentRoutes.Load<CashIn>(stored.Document.ISN, (short)(type + 1), true));
    }

    [Fact]
    public void DirectoryCardIsCreatedStoredAndLoadedByCode()
    {
        var type = DirectoryTypeSE.Partner.Value;
        // With the type registered by class name, Create builds a Partner card for it.
        _server.AddDirectoryType(type, nameof(Partner));

        var partner = _client.DirectoryRoutes.Create<Partner>(type);
        partner.Code = "P01";
        partner.Name = "Ani LLC";
        partner.TaxCode = "01234567";
        var stored = _client.DirectoryRoutes.Store(new DirectoryStoreRequestModel<Partner> { Directory = partner });
        // Storing the same code again does not throw; it returns a single exception on Code, while
        // the first store returned none.
        var again = _client.DirectoryRoutes.Store(new DirectoryStoreRequestModel<Partner> { Directory = partner });
        var loaded = _client.DirectoryRoutes.Load<Partner>(type, "P01");

        Assert.Null(stored.Exceptions);
        // The first stored card gets Id 1 and keeps its directory type.
        Assert.Equal((1, "Ani LLC", "01234567", type), (loaded.Id, loaded.Name, loaded.TaxCode, loaded.POType));
        Assert.Equal("Code", Assert.Single(again.Exceptions).FieldName);
    }
}
