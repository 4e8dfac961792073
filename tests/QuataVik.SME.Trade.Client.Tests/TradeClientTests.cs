using QuataVik.SME.Client.Models.Documents;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Trade.Common.Models.Documents;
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
        _client.Token = _client.Authentication.AuthenticateB2C("id-token-2", 1, AppType.Forms, "1.0", "pc", 1).AccessToken;
    }

    public void Dispose() => _server.Dispose();

    [Fact]
    public async Task TradeDirectoryIsListed()
    {
        var banks = await _client.Directories.GetBanksAsync();

        Assert.Equal(["22000", "16000"], banks.Select(b => b.Code));
        Assert.Equal("FBAMAM22", banks[0].SWIFTCODE);
    }

    [Fact]
    public async Task TradeDocumentIsReadBackAsItsTradeType()
    {
        var cashIn = new CashIn { DocNum = "17", DocDate = new DateOnly(2026, 12, 1), Summ = 5000m, PayerName = "Aram", CashDesk = "01" };

        var stored = await _client.DocumentRoutes.StoreAsync(new DocumentStoreRequestModel<CashIn> { Document = cashIn });
        var loaded = await _client.DocumentRoutes.LoadAsync(stored.Document.ISN);

        var read = Assert.IsType<CashIn>(loaded);
        Assert.Equal(("17", 5000m, "Aram", "01"), (read.DocNum, read.Summ, read.PayerName, read.CashDesk));
    }
}
