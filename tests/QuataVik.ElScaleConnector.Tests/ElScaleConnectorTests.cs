/*
 * Drives three scale connectors, Cas, Digi and Mertech, against local scales from Stubs.ElScale,
 * each reached through its Address and disposed by its using at the end of the test. Cas and Digi
 * take one item per Upload and report the outcome through the returned item's Exported flag and
 * ErrorComment instead of throwing. Mertech uploads a whole product file and reports a wrong
 * password by throwing. Setting Capacity on a scale makes it refuse items past that count, which
 * is how the refusal paths are reached.
 */
using Stubs.ElScale;
using Xunit;

namespace QuataVik.ElScaleConnector.Tests;

public class CasTests
{
    // (plu, code, name1, name2, name3, message, price, type, dep, group, label, barCode) as the
    // exporter passes them.
    private static Cas.CasItem Item(int plu, string name) => new(plu, 20000 + plu, name, "", "", null, 45000, 1, 1, 21, 1, 1);

    [Fact]
    public void LoadsTwoGoodsAndReadsThemBack()
    {
        using var scale = new CasScale();
        var cas = new Cas(scale.Address);
        // The scale must answer and be emptied first, so the reads below see only the goods
        // uploaded here.
        Assert.True(cas.CheckConnection());
        Assert.True(cas.EraseData());

        var first = cas.Upload(Item(1, "Apples"));
        var second = cas.Upload(Item(2, "Pears"));

        Assert.True(first.Exported && second.Exported);
        // ItemCode 20001 is the 20000 + plu that the Item helper builds for plu 1.
        Assert.Equal((1u, 1, 20001u), (first.PLU, (int)first.Departament, first.ItemCode));
        var onScale = cas.Download();
        // Download returns the whole list in one call, and the test expects it in upload order.
        Assert.Equal(["Apples", "Pears"], onScale.Select(i => i.Name1));
        Assert.Equal([45000u, 45000u], onScale.Select(i => i.UnitPrice));
    }

    [Fact]
    public void FullScaleAnswersWithItsErrorNumber()
    {
        using var scale = new CasScale { Capacity = 1 };
        var cas = new Cas(scale.Address);
        cas.Upload(Item(1, "Apples"));

        // With Capacity 1 the first upload fills the scale, so this second one is refused.
        var refused = cas.Upload(Item(2, "Pears"));

        Assert.False(refused.Exported);
        Assert.Equal("Memory full", refused.ErrorComment);
        // The refused item is not stored, so the scale still holds one.
        Assert.Equal(1, scale.Count);
    }
}

public class DigiTests
{
    // (plu, code, prefix, name1, name2, price, type, labelN, barCodeN) as the exporter passes them.
    private static Digi.DigiItem Item(int plu, string name) => new(plu, 300 + plu, 22, name, "Fresh", 1990, 1, 1, 1);

    [Fact]
    public void LoadsTwoGoodsAndWalksThemBack()
    {
        using var scale = new DigiScale();
        var digi = new Digi(scale.Address);
        Assert.True(digi.EraseData());

        Assert.True(digi.Upload(Item(7, "Butter")).Exported);
        Assert.True(digi.Upload(Item(9, "Cream")).Exported);

        // Unlike Cas, Digi's Download yields one item per call and null once every item has been
        // read.
        var first = digi.Download();
        var second = digi.Download();
        // ItemCode 307 is 300 + 7 from the Item helper, and prefix 22 comes back unchanged.
        Assert.Equal((7, "Butter", 1990, 307, 22), (first.PluNumber, first.Name1, first.UnitPrice, first.ItemCode, first.Prefix));
        Assert.Equal((9, "Cream"), (second.PluNumber, second.Name1));
        // The type argument 1 that the helper passes reads back as a weighed item.
        Assert.True(second.IsWeight);
        Assert.Null(digi.Download());
    }

    [Fact]
    public void RefusedItemIsMarkedNotExported()
    {
        using var scale = new DigiScale { Capacity = 1 };
        var digi = new Digi(scale.Address);
        digi.Upload(Item(7, "Butter"));

        var refused = digi.Upload(Item(9, "Cream"));

        Assert.False(refused.Exported);
        // Digi reports a refusal with a general sending message, where Cas names the cause.
        Assert.Equal("Error during sending an Item", refused.ErrorComment);
    }
}

public class MertechTests
{
    private static Mertech.ProductFileClass File() => new()
    {
        Products =
        [
            new Mertech.Product { Id = 1, Code = 501, Name = "Bread", Price = 250, PluNumber = 1, ProductType = "Piece" },
            new Mertech.Product { Id = 2, Code = 502, Name = "Sugar", Price = 600, PluNumber = 2, ProductType = "Weighted" },
        ]
    };

    [Fact]
    public void UploadsAProductFileWithTwoGoods()
    {
        using var scale = new MertechScale("1234");
        // The password given here matches the one the scale was created with.
        var mertech = new Mertech(scale.Address, "1234", true);

        Assert.True(mertech.EraseData());
        Assert.True(mertech.Upload(File()));

        Assert.Equal(["Bread", "Sugar"], scale.Products.Select(p => (string)p!["name"]));
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        using var scale = new MertechScale("1234");
        var mertech = new Mertech(scale.Address, "9999", true);

        // Assert.Throws requires exactly Exception, not a subclass, and the scale keeps none of
        // the file.
        var ex = Assert.Throws<Exception>(() => mertech.Upload(File()));

        Assert.Equal("Incorrect Password", ex.Message);
        Assert.Empty(scale.Products);
    }
}
