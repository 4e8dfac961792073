/*
 * Checks three report pieces. DiagramAnalysisHelper.GetReportTitle joins a report name with one
 * line per shown parameter. BonusSumsComparisonDataProvider.DataRow computes difference
 * properties. MTBillDocumentReceipt is built from a sales bill, keeping only its live rows.
 */
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DataView.Reports.Analysis;
using QuataVik.SME.Trade.UI.DataViewDataProvider;
using QuataVik.SME.Trade.UI.Models;
using Xunit;
using Res = QuataVik.SME.Common.Resources;
using TradeRes = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Tests;

/// <summary>
/// Issue 15: the analysis reports' title made from their parameters, the bonus comparison's
/// difference columns and the sales history receipt.
/// </summary>
public class ReportTests
{
    [Fact]
    public void ReportTitleListsEachShownParameterWithItsReadableValue()
    {
        // Local factory for parameters. Caption equals Name so the expected lines can use the
        // name, and IncludeCaptionToolTip false keeps a parameter out of the title.
        AsReport.ReportViewerParameter P(string name, object value, string format = "", bool shown = true) =>
            new() { Name = name, Caption = name, Value = value, Format = format, IncludeCaptionToolTip = shown };
        var parameters = new[]
        {
            P("CalcPeriod", DatePeriodTypeSE.Month.Value), P("GoodsCompareMode", CommonConst.BestSellersCompareMode.Sales),
            P("SumType", CommonConst.SalesSumType.VAT), P("Storage", ""), P("Group", "G1"), P("Cash", null),
            P("Detailed", true), P("TopCount", 10, "Top {0}"), P("Hidden", "x", shown: false),
        }.ToDictionary(p => p.Name);

        // The title is split on newlines and each line trimmed, so lines can be compared whole.
        var lines = DiagramAnalysisHelper.GetReportTitle("Sales", parameters).Split('\n').Select(l => l.Trim());

        // The period value becomes the month text and the compare mode and sum type constants
        // their resource texts. An empty string or null reads as All, a plain string is quoted,
        // true reads Yes, and a Format string is filled with the value. The hidden parameter is
        // absent.
        Assert.Equal(new[]
        {
            "Sales", $"CalcPeriod  - {Res.Month}", $"GoodsCompareMode  - {Res.Income}", $"SumType  - {TradeRes.AnalysSumTypeVat}",
            $"Storage  - {Res.All}", "Group  - \"G1\"", $"Cash  - {Res.All}", $"Detailed  - {Res.Yes}", "TopCount  - Top 10",
        }, lines);
    }

    [Fact]
    public void BonusComparisonDifferencesAreDatabaseLessServer()
    {
        var row = new BonusSumsComparisonDataProvider.DataRow
        {
            DatabaseAccumulatedBonusSum = 500m, DiscountServerAccumulatedBonusSum = 450m,
            DatabaseUsedBonusSum = -100m, DiscountServerUsedBonusSum = -80m,
        };
        // The assignment does not stick; the getter still gives database minus server, 500 - 450 =
        // 50.
        row.AccumulatedBonusDifference = 1m;

        Assert.Equal(50m, row.AccumulatedBonusDifference);
        // Used sums are negative, so the difference is -100 - (-80) = -20.
        Assert.Equal(-20m, row.UsedBonusDifference);
    }

    [Fact]
    public void SalesHistoryReceiptShowsTheLiveRowsAndTotalsTheirDiscounts()
    {
        var bill = new MTBill { POType = DocumentTypeSE.MTBill.Value, DocNum = "7", Summ = 30m, SummaCash = 50m, SummaChange = 20m };
        bill.MTList.Add(new() { ItemCode = "A", Summa = 20m, DiscountSumma = 5m });
        bill.MTList.Add(new() { ItemCode = "B", Summa = 40m, DiscountSumma = 9m, IsDeleted = true });
        bill.MTList.Add(new() { ItemCode = "C", Summa = 10m, DiscountSumma = 2.5m });

        // The receipt drops the deleted row B. Its discount total is 5 + 2.5 = 7.5, without B's 9,
        // and its totals come from the bill's Summ, SummaCash and SummaChange.
        var receipt = new MTBillDocumentReceipt(bill);

        Assert.Equal(DocumentTypeSE.MTBill.Caption, receipt.DocTypeName);
        Assert.Equal(new[] { "A", "C" }, receipt.MTList.Select(r => r.ItemCode));
        Assert.Equal(7.5m, receipt.DiscountSum);
        Assert.Equal((30m, 50m, 20m), (receipt.TotalSum!.Value, receipt.CashSum!.Value, receipt.ChangeSum!.Value));
    }
}
