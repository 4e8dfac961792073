using Stubs.ECR;
using Xunit;
using static QuataVik.ECRConnector.Utilities;

namespace QuataVik.ECRConnector.Tests;

public class ECRTests : IDisposable
{
    private readonly EcrStandIn _register = new("ecr-pass") { Crn = "53219870", Tin = "02577413" };

    public ECRTests()
    {
        _register.AddCashier(3, "Cashier", "4321");
        _register.AddDepartment(1, "Shop", (int)DepartmentTypes.WithVAT);
    }

    public void Dispose() => _register.Dispose();

    // The settings give the register's address; here it is the stand-in's.
    private ECR LoggedIn()
    {
        var ecr = new ECR("127.0.0.1", _register.Port, "ecr-pass");
        ecr.Connect();
        ecr.OperatorLogin(3, "4321");
        return ecr;
    }

    private static List<Item> TwoItems() =>
    [
        new Item { dep = 1, qty = 2, price = 150.5m, productCode = "1001", productName = "Milk", adgCode = "0401", unit = "pc" },
        new Item { dep = 1, qty = 0.5m, price = 1200m, productCode = "1002", productName = "Cheese", adgCode = "0406", unit = "kg" },
    ];

    [Fact]
    public void PrintsReceiptWithTwoItems()
    {
        var ecr = LoggedIn();

        var receipt = ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 1000);

        Assert.True(ecr.OperatorLogout());
        ecr.DisConnect();
        Assert.Equal(901, receipt.total);
        Assert.Equal(99, receipt.change);
        Assert.Equal("53219870", receipt.crn);
        Assert.Equal(1, receipt.rseq);
        var sent = Assert.Single(_register.Receipts);
        Assert.Equal(2, sent["items"]!.AsArray().Count);
    }

    [Fact]
    public void RefusedReceiptComesBackWithTheRegistersCode()
    {
        var ecr = LoggedIn();

        var ex = Assert.Throws<ECRException>(() => ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 900));

        Assert.Equal(PRINT_RECEIPT_PAID_LESS, ex.ErrCode);
        Assert.StartsWith("ՀԴՄ սխալ. ", ex.Message);
        Assert.Empty(_register.Receipts);
    }

    [Fact]
    public void TooLongProductNameIsRefusedBeforeSending()
    {
        var ecr = LoggedIn();
        var items = TwoItems();
        items[1].productName = new string('x', 51);

        var ex = Assert.Throws<ECRException>(() => ecr.PrintReceipt((int)PrintMode.Product, items, paidAmount: 1000));

        Assert.Equal(PRINT_RECEIPT_ERROR_EMPTY_NAME, ex.ErrCode);
        Assert.Empty(_register.Receipts);
    }
}
