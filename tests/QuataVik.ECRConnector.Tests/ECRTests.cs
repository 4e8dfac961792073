/*
 * Drives the ECR client over TCP against an EcrStandIn register that starts with cashier 3 and
 * department 1. The tests check both the client's results and what the register recorded in its
 * Receipts, Reports, Templates and Syncs lists. Each test connects and logs in first, then prints
 * receipts, returns, cash movements, reports or templates. Refusals arrive as ECRException with
 * the register's error code, and refused receipts are also checked to leave Receipts empty.
 */
using Stubs.ECR;
using Xunit;
using static QuataVik.ECRConnector.Utilities;

namespace QuataVik.ECRConnector.Tests;

public class ECRTests : IDisposable
{
    /// <summary>
    /// The Crn and Tin set here come back on receipts and in the printed template header.
    /// </summary>
    private readonly EcrStandIn _register = new("ecr-pass") { Crn = "53219870", Tin = "02577413" };

    public ECRTests()
    {
        _register.AddCashier(3, "Cashier", "4321");
        // Department 1 takes VAT, and every item in TwoItems uses it.
        _register.AddDepartment(1, "Shop", (int)DepartmentTypes.WithVAT);
    }

    public void Dispose() => _register.Dispose();

    // The settings give the register's address; here it is the stand-in's.
    private ECR LoggedIn()
    {
        // Connect must come before OperatorLogin, and the cashier number and PIN must match those
        // added in the constructor.
        var ecr = new ECR("127.0.0.1", _register.Port, "ecr-pass");
        ecr.Connect();
        ecr.OperatorLogin(3, "4321");
        return ecr;
    }

    /// <summary>
    /// The two rows come to 2 × 150.5 = 301 and 0.5 × 1200 = 600, so a receipt with both totals
    /// 901.
    /// </summary>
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
        // Paying 1000 against 901 leaves change of 99. As the first receipt, it gets sequence
        // number 1.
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

        // Paying 900 is less than the 901 total, so the register refuses the receipt and records
        // nothing.
        var ex = Assert.Throws<ECRException>(() => ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 900));

        Assert.Equal(PRINT_RECEIPT_PAID_LESS, ex.ErrCode);
        // Only the fixed start of the message is checked, not the text that follows it.
        Assert.StartsWith("ՀԴՄ սխալ. ", ex.Message);
        Assert.Empty(_register.Receipts);
    }

    [Fact]
    public void XReportTotalsTheDaysReceiptsAndCashIn()
    {
        var ecr = LoggedIn();
        ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 1000);
        ecr.PrintCashInOut(50, true, 3, "Cash in");

        // A cash-out of zero is refused, so the report shows one receipt of 901, a cash-in of 50
        // and a cash-out of 0.
        Assert.Equal(SUM_MUST_BE_GREATER_THAN_ZERO_DURING_CASH_IN_OUT,
            Assert.Throws<ECRException>(() => ecr.PrintCashInOut(0, false, 3, "Cash out")).ErrCode);
        ecr.PrintFiscalReport(DateTime.UtcNow.Date, DateTime.UtcNow.Date, reportType: (int)FiscalReportTypes.X);

        var report = Assert.Single(_register.Reports);
        // Type 1 is the X report requested above.
        Assert.Equal(1, (int)report["reportType"]!);
        Assert.Equal(1, (int)report["receipts"]!);
        Assert.Equal(901m, (decimal)report["sales"]!);
        Assert.Equal(50m, (decimal)report["cashIn"]!);
        Assert.Equal(0m, (decimal)report["cashOut"]!);
    }

    [Fact]
    public void ReturnFindsTheSoldReceiptAndRefusesAnUnknownOneAndMoreThanWasSold()
    {
        var ecr = LoggedIn();
        var sold = ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 1000);
        PrintReturnReceiptRequest Return(int ticket) => new()
        {
            crn = sold.crn, returnTicketId = ticket, cashAmountForReturn = 301m,
            returnItemList = [new ReturnItem { rpid = 0, quantity = 2 }]
        };

        // Returning 2 of row 0 at 150.5 gives 301, and the return takes the next sequence number,
        // 2.
        var returned = ecr.PrintReturnReceipt(Return(sold.rseq));

        Assert.Equal(301, returned.total);
        Assert.Equal(2, returned.rseq);
        // Ticket 99 does not exist. A second return of the same two units exceeds what was sold.
        Assert.Equal(RETURN_RECEIPT_DOES_NOT_EXIST, Assert.Throws<ECRException>(() => ecr.PrintReturnReceipt(Return(99))).ErrCode);
        Assert.Equal(RECEIPT_RETURN_INVALID_QUANTITY_FOR_ITEM, Assert.Throws<ECRException>(() => ecr.PrintReturnReceipt(Return(sold.rseq))).ErrCode);
    }

    [Fact]
    public void RowDiscountsLowerTheTotalThatMustBePaid()
    {
        var ecr = LoggedIn();
        var items = TwoItems();
        (items[0].discount, items[0].discountType) = (10m, (int)ProductDiscountType.Percent);
        (items[1].discount, items[1].discountType) = (100m, (int)ProductDiscountType.Total);

        // Taking 10% off 301 leaves 270.9, and taking 100 off 600 leaves 500. The total is
        // therefore 770.9, paid exactly with no change.
        var receipt = ecr.PrintReceipt((int)PrintMode.Product, items, paidAmount: 770.9);

        Assert.Equal(770.9, receipt.total);
        Assert.Equal(0, receipt.change);
    }

    [Fact]
    public void PrintsTheTemplateWithTheRegistersHeaderAndTheCashier()
    {
        var ecr = LoggedIn();

        ecr.PrintTemplate();

        var template = Assert.Single(_register.Templates);
        // The template carries the register's CRN and TIN and the logged-in cashier's name, and
        // printing it adds no receipt.
        Assert.Equal("53219870", (string)template["crn"]!);
        Assert.Equal("02577413", (string)template["tin"]!);
        Assert.Equal("Cashier", (string)template["cashier"]!);
        Assert.Empty(_register.Receipts);
    }

    [Fact]
    public void SyncSendsOnTheJournalEntriesNotSentBefore()
    {
        var ecr = LoggedIn();
        ecr.PrintReceipt((int)PrintMode.Product, TwoItems(), paidAmount: 1000);
        ecr.PrintCashInOut(50, true, 3, "Cash in");

        ecr.SyncECR();
        ecr.SyncECR();

        // The first sync sends two entries, the receipt and the cash-in. The second sync finds
        // nothing new.
        Assert.Equal([2, 0], _register.Syncs);
    }

    [Fact]
    public void TooLongProductNameIsRefusedBeforeSending()
    {
        var ecr = LoggedIn();
        var items = TwoItems();
        // A 51-character name is refused with this error code, and nothing reaches the register.
        items[1].productName = new string('x', 51);

        var ex = Assert.Throws<ECRException>(() => ecr.PrintReceipt((int)PrintMode.Product, items, paidAmount: 1000));

        Assert.Equal(PRINT_RECEIPT_ERROR_EMPTY_NAME, ex.ErrCode);
        Assert.Empty(_register.Receipts);
    }
}
