/*
 * Runs TaxServiceClient against an in-process TaxServiceStandIn server. It covers drafting goods
 * invoices and accounting documents and reading them back, duplicate and missing documents, token
 * renewal and classifier mapping. It also covers the draft journal, received invoices and taxpayer
 * lookup. xUnit creates a new instance for each test, so each test has its own server, disposed at
 * the end.
 */
using QuataVik.TaxService;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using System.Text.Json.Nodes;
using Xunit;

namespace QuataVik.TaxService.Tests;

/// <summary>
/// The e-invoicing jobs through TaxServiceClient against the tax-service stand-in on 127.0.0.1,
/// reached through the test server address the client reads.
/// </summary>
public class TaxServiceClientTests : IDisposable
{
    /// <summary>
    /// The single account the server is seeded with; every client below signs in with it unless a
    /// test wants a refusal.
    /// </summary>
    private const string Tin = "01234567", Login = "accountant", Password = "secret";
    private readonly TaxServiceStandIn.TaxServiceStandIn server = new TaxServiceStandIn.TaxServiceStandIn(new[] { (Tin, Login, Password) });

    public TaxServiceClientTests()
    {
        // BaseUrlTest is static and must point at this test's server before any client is built
        // with connectToTestServer true.
        ApiClient.BaseUrlTest = server.BaseAddress;
    }

    public void Dispose() => server.Dispose();

    /// <summary>
    /// Builds one goods invoice with a single 20% VAT line: 10 kg at 10 gives 100 without tax and
    /// 120 with. Fresh ids on each call make two calls two separate documents.
    /// </summary>
    private static Good NewGoodsInvoice() => new Good
    {
        Id = Guid.NewGuid(),
        DeliveredAt = new DateTime(2026, 3, 5),
        BuyerTin = "07654321",
        BuyerName = "Buyer LLC",
        TotalWithoutTaxes = 100m,
        Total = 120m,
        Items = new List<Good.Item> { new Good.Item { Id = Guid.NewGuid(), Name = "Flour", Unit = "kg", Quantity = 10, UnitPrice = 10m, TotalWithoutTaxes = 100m, VatRate = VatRate.Vat20, VatAmount = 20m, Total = 120m } }
    };

    [Fact]
    public async Task SendsInvoiceAndAccountingDocumentAndReadsTheirState()
    {
        // The constructor signs in at once; the wrong-password test shows the failure coming from
        // it.
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);

        var invoice = NewGoodsInvoice();
        await client.Goods.CreateDraftAsync(invoice);
        var accDoc = new AccDocGoods { Id = Guid.NewGuid(), DeliveredAt = new DateTime(2026, 3, 6), BuyerName = "Buyer LLC", Items = new List<AccDocGoods.Item> { new AccDocGoods.Item { Name = "Sugar", Unit = "kg", Quantity = 2, UnitPrice = 5m, Discount = 1.5m } } };
        await client.AccDocGoods.CreateDraftAsync(accDoc);

        // loadItems true also fetches the lines. The draft reads back with Draft status, API as
        // its source and the VAT rate it was sent with.
        var readInvoice = await client.Goods.GetAsync(invoice.Id, loadItems: true);
        Assert.Equal(Status.Draft, readInvoice.Status);
        Assert.Equal(Source.API, readInvoice.Source);
        Assert.Equal("Flour", Assert.Single(readInvoice.Items).Name);
        Assert.Equal(VatRate.Vat20, readInvoice.Items[0].VatRate);

        var readAccDoc = await client.AccDocGoods.GetAsync(accDoc.Id, loadItems: true);
        Assert.Equal(Status.Draft, readAccDoc.Status);
        Assert.Equal(1.5m, Assert.Single(readAccDoc.Items).Discount);

        // The tax document is looked up by the accounting document's id and reports which kind of
        // accounting document it belongs to.
        var taxDoc = await client.Invoice.GetInvoiceAsync(accDoc.Id);
        Assert.Equal(AccDocType.AccDocGoods, taxDoc.AccDocType);
    }

    [Fact]
    public void WrongPasswordIsRefusedAsAccessDenied()
    {
        // A failed sign-in surfaces from the constructor as an ApiException with the code
        // AccessDenied.
        var ex = Assert.Throws<ApiException>(() => new TaxServiceClient(Tin, Login, "wrong", connectToTestServer: true));
        Assert.Equal("AccessDenied", ex.Code);
    }

    [Fact]
    public async Task DraftWithAnExistingIdNamesTheDocumentAlreadyThere()
    {
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);
        var invoice = NewGoodsInvoice();
        await client.Goods.CreateDraftAsync(invoice);

        // Creating a draft again with the same id is refused. The message names the delivery date
        // in day/month/two-digit-year form, the buyer and the id.
        var ex = await Assert.ThrowsAsync<ApiException>(() => client.Goods.CreateDraftAsync(invoice));
        Assert.EndsWith(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer), "05/03/26", "Buyer LLC", invoice.Id), ex.Message);
    }

    [Fact]
    public async Task RewriteEditsADraftInPlace()
    {
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);
        var invoice = NewGoodsInvoice();
        await client.Goods.CreateDraftAsync(invoice);

        invoice.BuyerName = "Other buyer";
        // rewrite true lets the existing draft be replaced under the same id instead of failing as
        // a duplicate.
        await client.Goods.CreateDraftAsync(invoice, rewrite: true);

        Assert.Equal("Other buyer", (await client.Goods.GetAsync(invoice.Id)).BuyerName);
    }

    [Fact]
    public async Task MissingDocumentThrowsOrGivesNull()
    {
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);
        var id = Guid.NewGuid();

        // With throwException false a missing document reads as null. By default the same read
        // throws with a message naming the id.
        Assert.Null(await client.Goods.GetAsync(id, throwException: false));
        var ex = await Assert.ThrowsAsync<ApiException>(() => client.Goods.GetAsync(id));
        Assert.EndsWith(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id), ex.Message);
        // The server's "Entity not found." failure is turned into the client's own code.
        var edit = await Assert.ThrowsAsync<ApiException>(() => client.Goods.EditDraftAsync(NewGoodsInvoice()));
        Assert.Equal("EntityNotFound", edit.Code);
    }

    [Fact]
    public async Task TokenCloseToExpiryIsRenewedBeforeTheCall()
    {
        string expiring;
        using (var first = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true))
        {
            expiring = first.Token;
        }
        // A token with four minutes left counts as expired, so the client signs in again.
        var parts = expiring.Split('.');
        var payload = "{\"sub\":\"" + Tin + "\",\"exp\":" + DateTimeOffset.UtcNow.AddMinutes(4).ToUnixTimeSeconds() + "}";
        // Puts the payload in base64url form, dropping padding and replacing '+' and '/'. The
        // trailing dot leaves the signature part empty.
        var shortToken = parts[0] + "." + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(payload)).TrimEnd('=').Replace('+', '-').Replace('/', '_') + ".";
        // The client is handed the short-lived token instead of signing in for one.
        using var client = new TaxServiceClient(Tin, Login, Password, shortToken, connectToTestServer: true);

        // The read of an unknown id returns null without throwing, and by then the client holds a
        // different token.
        Assert.Null(await client.Goods.GetAsync(Guid.NewGuid(), throwException: false));
        Assert.NotEqual(shortToken, client.Token);
    }

    [Fact]
    public async Task GoodsLineWithACpaCodeTravelsAsTheServicesClassifier()
    {
        var classifierId = Guid.NewGuid();
        // Two classifiers are seeded, so the lookup has to match by code rather than take the
        // first entry.
        server.Classifiers.Add(new JsonObject { ["id"] = Guid.NewGuid().ToString(), ["code"] = "10.61.21", ["name"] = "Flour" });
        server.Classifiers.Add(new JsonObject { ["id"] = classifierId.ToString(), ["code"] = "10.71.11", ["name"] = "Bread" });
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);
        var invoice = NewGoodsInvoice();
        invoice.Items[0].Classifier = "10.71.11";

        await client.Goods.CreateDraftAsync(invoice);

        // The server stores the classifier's id, not its code, and reading the invoice back turns
        // the id into the code again.
        Assert.Equal(classifierId.ToString(), (string)server.Document("goods", invoice.Id)["items"][0]["classifierId"]);
        Assert.Equal("10.71.11", Assert.Single((await client.Goods.GetAsync(invoice.Id, loadItems: true)).Items).Classifier);
    }

    [Fact]
    public async Task DraftJournalListsTheDraftsOfTheDayAndLosesARemovedOne()
    {
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);
        var kept = NewGoodsInvoice();
        var removed = NewGoodsInvoice();
        await client.Goods.CreateDraftAsync(kept);
        await client.Goods.CreateDraftAsync(removed);

        // The journal filters by creation date. Both drafts were made today, and the ids are
        // sorted on both sides because the order they come back in is not fixed.
        var drafts = await client.Invoice.GetDraftInvoicesAsync(createdStartDate: DateTime.Today, createdEndDate: DateTime.Today);
        Assert.Equal(new[] { kept.Id, removed.Id }.OrderBy(i => i), drafts.Select(d => d.Id).OrderBy(i => i));
        Assert.All(drafts, d => Assert.Equal(InvoiceType.Goods, d.InvoiceType));

        // After removal only the kept draft is listed, and a range ending the day before today
        // finds nothing.
        await client.Dispatcher.RemoveDraftAsync(InvoiceType.Goods, removed.Id);

        Assert.Equal(kept.Id, Assert.Single(await client.Invoice.GetDraftInvoicesAsync(createdStartDate: DateTime.Today, createdEndDate: DateTime.Today)).Id);
        Assert.Empty(await client.Invoice.GetDraftInvoicesAsync(createdStartDate: DateTime.Today.AddDays(-3), createdEndDate: DateTime.Today.AddDays(-1)));
    }

    [Fact]
    public async Task ReceivedInvoicesAreTheIssuedOnesToThisBuyerInTheIssueDates()
    {
        // Builds an issued goods document as the server stores it, for a given buyer tin and issue
        // time.
        JsonObject Issued(string buyerTin, string issuedAt) => new JsonObject
        {
            ["id"] = Guid.NewGuid().ToString(), ["status"] = "ISSUED", ["supplierTin"] = "05555555", ["supplierName"] = "Mill LLC",
            ["buyerTin"] = buyerTin, ["issuedAt"] = issuedAt, ["serialNo"] = "A" + buyerTin
        };
        // Of the three documents only this one has the client's tin as buyer and an issue time
        // inside the requested month. The next has another buyer and the last falls in a later
        // month.
        var ours = Issued(Tin, "2026-03-05T10:00:00.000+04:00");
        server.Add("goods", ours);
        server.Add("goods", Issued("07654321", "2026-03-05T10:00:00.000+04:00"));
        server.Add("goods", Issued(Tin, "2026-04-05T10:00:00.000+04:00"));
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);

        var received = await client.Invoice.GetReceivedInvoicesAsync(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));

        var doc = Assert.Single(received);
        Assert.Equal(Guid.Parse((string)ours["id"]), doc.Id);
        Assert.Equal("Mill LLC", doc.SupplierName);
        Assert.Equal(Status.Issued, doc.Status);
    }

    [Fact]
    public async Task TaxpayerLookupNamesAKnownTinAndGivesNullForAnUnknownOne()
    {
        // The seeded status "01" is reported through the Active resource message.
        server.Taxpayers.Add(new JsonObject { ["tin"] = "07654321", ["name"] = "Buyer", ["organizationalType"] = "LLC", ["vatNumber"] = "123456789", ["status"] = "01" });
        using var client = new TaxServiceClient(Tin, Login, Password, connectToTestServer: true);

        var buyer = await client.GetTinInfoAsync("07654321", new DateTime(2026, 3, 5));

        Assert.Equal("Buyer", buyer.Name);
        Assert.Equal("123456789", buyer.VatNumber);
        Assert.Equal(Resources.Get(ResourceKey.Active), buyer.StatusMessage);
        // An unknown tin gives null rather than an exception, here also without a date argument.
        Assert.Null(await client.GetTinInfoAsync("09999999"));
    }
}
