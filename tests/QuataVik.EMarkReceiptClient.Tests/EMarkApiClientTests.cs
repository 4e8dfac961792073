/*
 * Runs EMarkApiClient against an EMarkStandIn server created with an access token, a refresh token
 * and a CRN, plus two codes it accepts on receipts. Most tests share a client whose options
 * already hold those values. One test builds a client with only the address, and that client gets
 * its CRN by activation through a scanned datamatrix. The tests cover printing and finding
 * receipts, refusal of a code already used, HTTP errors as EMarkApiException, and renewal of an
 * expired token. The options object is the client's live state, so tests change it and read it
 * back.
 */
using System.Net;
using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Exceptions;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.EMarkReceiptClient.Services;
using Stubs.EMark;
using Xunit;

namespace QuataVik.EMarkReceiptClient.Tests;

public class EMarkApiClientTests : IDisposable
{
    private readonly EMarkStandIn _server = new("token-1", "refresh-1", "CRN-77");
    private readonly EMarkOptions _options;
    private readonly EMarkApiClient _client;

    public EMarkApiClientTests()
    {
        _server.AddCode("0104850001234567215abc");
        _server.AddCode("0104850001234567215def");
        _options = new EMarkOptions { BaseUrl = _server.BaseAddress, Token = "token-1", RefreshToken = "refresh-1", CRN = "CRN-77" };
        _client = new EMarkApiClient(_options);
    }

    /// <summary>
    /// The quantity follows the number of codes, one code per unit.
    /// </summary>
    private static PrintRequest Receipt(params string[] codes) => new()
    {
        receipt = [new EMarkReceiptItem { product_name = "Milk", measurement_unit = "l", quantity = codes.Length, gtin = "04850001234567", emarks = codes.ToList() }]
    };

    [Fact]
    public void SaleSendsReceiptAndFindsItByCode()
    {
        var printed = _client.Print(Receipt("0104850001234567215abc"));

        Assert.True(printed.succeed);
        var found = _client.FindReceiptByCode(new FindReceiptByCodeRequest { code = "0104850001234567215abc" });
        Assert.Equal(printed.receipt_id, found.receipt_id);
        Assert.Equal("CRN-77", found.crn);
        var receipt = _client.GetReceipt(new GetReceiptRequest { receipt_id = found.receipt_id, crn = found.crn });
        Assert.Equal("Milk", Assert.Single(receipt.receipt).product_name);
    }

    [Fact]
    public void ScannedDataMatrixActivatesTheDeviceAndGivesTheTokensPrintingNeeds()
    {
        // These options carry only the address, and activation fills in the rest.
        var options = new EMarkOptions { BaseUrl = _server.BaseAddress };
        var client = new EMarkApiClient(options);

        var datamatrix = client.GetDatamatrix();
        Assert.NotEmpty(datamatrix.imagebytes);
        Assert.False(client.CheckActivation().activated);
        // Printing is refused with InvalidOperationException until the device is activated.
        Assert.Throws<InvalidOperationException>(() => client.Print(Receipt("0104850001234567215abc")));

        // Scanning the datamatrix on the server activates the device. After that, CheckActivation
        // reports true and the options hold the CRN.
        _server.Scan(datamatrix.datamatrix_file_id);

        Assert.True(client.CheckActivation().activated);
        Assert.Equal("CRN-77", options.CRN);
        Assert.True(client.UploadMetadata(datamatrix.datamatrix_file_id, "Shop 1", [1, 2, 3], "logo.png"));
        Assert.Equal("Shop 1", _server.App(datamatrix.datamatrix_file_id)!.Value.Name);
        Assert.True(client.Print(Receipt("0104850001234567215abc")).succeed);
    }

    [Fact]
    public void RefusedReceiptThrowsWithServiceCodeAndItem()
    {
        // The first print uses the abc code. The second receipt repeats it, so it is refused with
        // RCT_007, and the error names the item and that code.
        _client.Print(Receipt("0104850001234567215abc"));

        var ex = Assert.Throws<EMarkApiException>(() => _client.Print(Receipt("0104850001234567215def", "0104850001234567215abc")));

        Assert.Contains("RCT_007", ex.Message);
        Assert.Contains("Milk - l", ex.Message);
        Assert.Contains("DataMatrix - \"0104850001234567215abc\"", ex.Message);
    }

    [Fact]
    public void HttpErrorCarriesStatusAndErrorCode()
    {
        // Receipt 99 was never printed, so the 404 comes back with its status, error code and
        // body.
        var ex = Assert.Throws<EMarkApiException>(() => _client.GetReceipt(new GetReceiptRequest { receipt_id = 99, crn = "CRN-77" }));

        Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
        Assert.Equal(EMarkErrorCode.NotFound, ex.ErrorCode);
        Assert.Contains("Receipt not found", ex.ResponseContent);
    }

    [Fact]
    public void ExpiredTokenIsRefreshedAndCallRetried()
    {
        var printed = _client.Print(Receipt("0104850001234567215abc"));
        // With the token spoiled, the call still succeeds, and the options end up holding the
        // tokens the server now has.
        _options.Token = "expired";

        var receipt = _client.GetReceipt(new GetReceiptRequest { receipt_id = printed.receipt_id, crn = "CRN-77" });

        Assert.Equal(printed.receipt_id, receipt.receipt_id);
        Assert.Equal(_server.Token, _options.Token);
        Assert.Equal(_server.RefreshToken, _options.RefreshToken);
    }

    public void Dispose()
    {
        // The client is disposed before the server it talks to.
        _client.Dispose();
        _server.Dispose();
    }
}
