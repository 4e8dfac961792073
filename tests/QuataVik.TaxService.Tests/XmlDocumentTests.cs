/*
 * Writes and reads the XML files for the tax authority through the client's Dispatcher, XMLExport
 * and Converter. It covers invoice and accounting document files, appending to an invoice file,
 * and reading signed invoices back into Good objects. It also covers detecting a file's kind and
 * the errors for malformed or absent files. Each test instance gets its own temporary directory
 * and a client built without credentials. Dispose releases the client and deletes the directory
 * with its contents.
 */
using System.Xml.Serialization;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using QuataVik.TaxService.Models.XML;
using AccountingDocument = QuataVik.TaxService.Models.XML.AccDoc.AccountingDocument;
using Xunit;
using Good = QuataVik.TaxService.Models.Invoices.Good;

namespace QuataVik.TaxService.Tests;

/// <summary>
/// Building the XML files the tax authority imports, and reading signed files back.
/// </summary>
public class XmlDocumentTests : IDisposable
{
    private readonly string dir = Directory.CreateTempSubdirectory("taxxml").FullName;
    /// <summary>
    /// Built without credentials; only its Dispatcher's file methods are used here.
    /// </summary>
    private readonly TaxServiceClient client = new TaxServiceClient();

    public void Dispose()
    {
        client.Dispose();
        Directory.Delete(dir, true);
    }

    private string PathOf(string name) => Path.Combine(dir, name);

    /// <summary>
    /// Builds one goods line whose discount the caller chooses: zero, a value or none. The supplier
    /// acts on its own behalf.
    /// </summary>
    private static Good NewGood(decimal? discount) => new Good
    {
        Id = Guid.NewGuid(),
        DeliveredAt = new DateTime(2026, 3, 5),
        SupplierTin = "01234567",
        BehalfOf = BehalfOfType.Supplier,
        Items = new List<Good.Item> { new Good.Item { Id = Guid.NewGuid(), Name = "Flour", Unit = "kg", Quantity = 10, UnitPrice = 10m, Discount = discount, VatRate = VatRate.Vat20 } }
    };

    [Fact]
    public void InvoicesFileHoldsOneInvoicePerDocumentAndLeavesZeroDiscountOut()
    {
        var path = PathOf("invoices.xml");
        // Two goods give two invoices in one file, and GetXMLTaxType then identifies the file as
        // an invoice file.
        client.Dispatcher.CreateInvoicesXMLFile(path, new List<Good> { NewGood(0m), NewGood(2.5m) });

        Assert.Equal(TaxDocType.Invoice, client.Dispatcher.GetXMLTaxType(path));
        var invoices = XMLExport.GetInvoiceFromXMLFile(path).Items.Cast<Invoice>().ToList();
        Assert.Equal(2, invoices.Count);
        Assert.All(invoices, i => Assert.Equal((int)XMLInvoiceDocType.Goods, i.Type));
        // An invoice issued on the supplier's behalf gets procedure 3.
        Assert.Equal(3, invoices[0].GeneralInfo.Procedure);
        // The zero discount is written with DiscountSpecified false, so the element is omitted,
        // while 2.5 is kept.
        Assert.False(invoices[0].GoodsInfo.Good[0].DiscountSpecified);
        Assert.Equal(2.5m, invoices[1].GoodsInfo.Good[0].Discount);
    }

    [Fact]
    public void AppendingAddsAfterTheInvoicesAlreadyInTheFile()
    {
        var path = PathOf("append.xml");
        var first = Converter.ConvertGoodToXMLInvoice(NewGood(null));
        var second = Converter.ConvertGoodToXMLInvoice(NewGood(null));
        // The third argument true appends, and the ids read back show the second invoice after the
        // first.
        XMLExport.CreateInvoiceXMLFile(first, path, true);
        XMLExport.CreateInvoiceXMLFile(second, path, true);

        var items = XMLExport.GetInvoiceFromXMLFile(path).Items.Cast<Invoice>().ToList();
        Assert.Equal(new[] { first.GoodsInfo.Good[0].GoodId, second.GoodsInfo.Good[0].GoodId }, items.Select(i => i.GoodsInfo.Good[0].GoodId));
    }

    [Fact]
    public void AccountingDocumentsFileIsOfItsOwnKind()
    {
        var path = PathOf("accdocs.xml");
        var doc = new AccDocGoods { Id = Guid.NewGuid(), BehalfOf = BehalfOfType.Principal, DeliveredAt = new DateTime(2026, 3, 6), Items = new List<AccDocGoods.Item> { new AccDocGoods.Item { Name = "Sugar", Unit = "kg", Quantity = 2, UnitPrice = 5m } } };
        client.Dispatcher.CreateAccDocsXMLFile(path, new List<AccDocGoods> { doc });

        Assert.Equal(TaxDocType.AccDoc, client.Dispatcher.GetXMLTaxType(path));
        // The file holds a single accounting document of the goods kind, and the line's name is
        // carried in Description.
        var acc = Assert.IsType<AccountingDocument>(Assert.Single(XMLExport.GetAccDocFromXMLFile(path).Items));
        Assert.Equal((int)XMLAccDocType.AccDocGoods, acc.Type);
        // Accounting documents number the procedure apart from invoices: a principal is 2, not 4.
        Assert.Equal(2, Converter.ConvertGoodToXMLAccDoc(doc).GeneralInfo.Procedure);
        Assert.Equal("Sugar", acc.GoodsInfo.Good[0].Description);
    }

    [Fact]
    public void SignedInvoicesAreReadBackAndUnsignedOnesSkipped()
    {
        var signed = Converter.ConvertGoodToXMLInvoice(NewGood(0m));
        signed.GeneralInfo.InvoiceNumber = new InvoiceNumber { Series = "AB", Number = "123" };
        signed.GeneralInfo.AdjustmentDiffFlagSpecified = true;
        signed.GeneralInfo.AdjustmentDiffFlag = 1;
        // The file mixes an unsigned invoice with a SignedData wrapper; only the signed invoice
        // comes back from reading.
        var file = new ExportedData { Items = new object[] { Converter.ConvertGoodToXMLInvoice(NewGood(null)), new SignedData { Data = new Data { SignableData = signed }, InvoiceMetadata = new InvoiceMetadata { SubmissionDate = "2026-03-07" } } } };
        var path = PathOf("signed.xml");
        using (var stream = File.Create(path))
        {
            new XmlSerializer(typeof(ExportedData)).Serialize(stream, file);
        }

        // Reading joins series and number into SerialNo and turns adjustment flag 1 into an
        // increasing correction. It also takes IssuedAt from the metadata's submission date.
        var good = Assert.IsType<Good>(Assert.Single(client.Dispatcher.GetInvoicesFromXML(path)));
        Assert.Equal("AB123", good.SerialNo);
        Assert.Equal(CorrectionType.Increasing, good.CorrectionType);
        Assert.Equal(BehalfOfType.Supplier, good.BehalfOf);
        Assert.Equal(new DateTime(2026, 3, 7), good.IssuedAt);
        // The line's zero discount comes back as 0 rather than null.
        Assert.Equal(0m, Assert.Single(good.Items).Discount);
    }

    [Fact]
    public void FileOfAnotherKindIsNone()
    {
        var path = PathOf("other.xml");
        File.WriteAllText(path, "<Other><ExportedData /></Other>");

        // An ExportedData element under some other root is not recognised, so the kind is None.
        Assert.Equal(TaxDocType.None, XMLExport.GetXMLTaxType(path));
    }

    [Fact]
    public void UnreadableFilesGiveTheirOwnErrors()
    {
        var wrong = PathOf("wrong.xml");
        File.WriteAllText(wrong, "<ExportedData><Invoice>");
        var missing = PathOf("missing.xml");

        // Malformed XML and a missing file each raise an ApiException with their own resource
        // message; the message for the missing file names its path.
        Assert.EndsWith(Resources.Get(ResourceKey.InvoiceFormatIsIncorrect), Assert.Throws<ApiException>(() => XMLExport.GetInvoiceFromXMLFile(wrong)).Message);
        Assert.EndsWith(string.Format(Resources.Get(ResourceKey.FileDoesNotExist), missing), Assert.Throws<ApiException>(() => XMLExport.GetAccDocFromXMLFile(missing)).Message);
    }
}
