/*
 * Checks that TradeTemplateSubstitutionService.GetDocumentPrintWrapperOffline turns a cash-in or
 * cash-out register response into the matching printable wrapper. The wrapper must carry the
 * register's check and the template it was given.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.UI.Services;
using Xunit;

namespace QuataVik.SME.Trade.UI.Tests;

/// <summary>
/// Issue 22: the cash receipt and payout printed offline after the register are built from the
/// register's check with the chosen template.
/// </summary>
public class OfflinePrintTests
{
    /// <summary>
    /// Builds a register check whose fields all hold different values, so each assertion can tell
    /// which value landed where. Only the fiscal number differs between the two calls.
    /// </summary>
    private static ECRCheckInfo<CashCacheRow> Check(string fiscal)
    {
        var check = new ECRCheckInfo<CashCacheRow> { FiscalNum = fiscal, ECRCheckNum = "00000042", Total = 5000, TaxCode = "01234567" };
        check.ECROperator.Code = "3";
        check.ECRDepWithVAT.Code = "1";
        check.ECRDepWithVAT.Type.Name = "VAT";
        return check;
    }

    [Fact]
    public void CashInAndCashOutReceiptsAreBuiltFromTheRegistersCheck()
    {
        var service = new TradeTemplateSubstitutionService();
        var template = new TemplatesCacheRow { Name = "Receipt", FileFormat = PrintTemplateFileFormatSE.XML };

        // The response type picks the wrapper: CashInWithECRResponse gives Printing.CashIn and
        // CashOutWithECRResponse gives Printing.CashOut.
        var cashIn = Assert.IsType<Printing.CashIn>(service.GetDocumentPrintWrapperOffline(
            new CashInWithECRResponse { CashInECRCheck = Check("F-IN") }, template));
        var cashOut = Assert.IsType<Printing.CashOut>(service.GetDocumentPrintWrapperOffline(
            new CashOutWithECRResponse { CashOutECRCheck = Check("F-OUT") }, template));

        // Assert.Same requires the very template object passed in, not an equal one.
        Assert.Same(template, cashIn.GetTemplate());
        // Total was set from the integer 5000 and is compared as the double 5000d, matching the
        // type of the check's Total.
        Assert.Equal(("F-IN", "00000042", 5000d, "01234567", "3"),
            (cashIn.ECRCheck.FiscalNum, cashIn.ECRCheck.ECRCheckNum, cashIn.ECRCheck.Total, cashIn.ECRCheck.TaxCode, cashIn.ECRCheck.ECROperator.Code));
        Assert.Equal(("1", "VAT"), (cashIn.ECRCheck.ECRDepWithVAT.Code, cashIn.ECRCheck.ECRDepWithVAT.Type.Name));
        Assert.Same(template, cashOut.GetTemplate());
        Assert.Equal("F-OUT", cashOut.ECRCheck.FiscalNum);
    }
}
