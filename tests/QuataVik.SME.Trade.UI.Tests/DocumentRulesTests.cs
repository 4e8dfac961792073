/*
 * Checks three things: the row arithmetic in PriceHelper, which goods a segment-bound
 * DiscountCacheRow reaches through IsGoodInMySegment, and the validation of a counted quantity
 * row.
 */
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using DevExpress.XtraEditors.DXErrorProvider;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using Xunit;

namespace QuataVik.SME.Trade.UI.Tests;

/// <summary>
/// Issue 14: a document row's sums as the document windows compute them, which goods a
/// segment-bound discount reaches, and the check of counted quantities.
/// </summary>
public class DocumentRulesTests
{
    [Fact]
    public void RowSumIsTheDiscountedPriceTimesQuantityRoundedHalfAwayFromZero()
    {
        // 10% off 19.99 is 17.991, kept as 17.99. Three of them give 53.97 against 59.97 at full
        // price, so the discount over the row is exactly 6.
        decimal discountPrice = PriceHelper.CalculateDiscountPrice(19.99m, 10m);
        decimal summa = PriceHelper.CalculateSum(discountPrice, 3m);

        Assert.Equal(17.99m, discountPrice);
        Assert.Equal(53.97m, summa);
        Assert.Equal(6m, PriceHelper.CalculateSum(19.99m, 3m) - summa);
        // 0.125 becomes 0.13, so a midpoint rounds away from zero rather than to the even 0.12.
        Assert.Equal(0.13m, PriceHelper.CalculateSum(0.125m, 1m));
        Assert.Equal(33.33m, PriceHelper.CalculatePrice(100m, 3m));
        // 100 over 3 is 33.33 after rounding, but a zero quantity is not guarded and throws.
        Assert.Throws<DivideByZeroException>(() => PriceHelper.CalculatePrice(100m, 0m));
    }

    [Fact]
    public void SegmentDiscountReachesTheSegmentsGoodsOrAllOthersWhenNegated()
    {
        List<GoodsBySegmentDataProvider.DataRow> rows = [new() { MTID = 1, SegmentCode = "A" }, new() { MTID = 2, SegmentCode = "B" }];

        // A discount with no segment code reaches any good, even one that is not among the segment
        // rows.
        Assert.True(new DiscountCacheRow().IsGoodInMySegment(3, rows));

        var discount = new DiscountCacheRow { SegmentCode = "A" };
        Assert.True(discount.IsGoodInMySegment(1, rows));
        Assert.False(discount.IsGoodInMySegment(2, rows));

        // Negation flips the test, so the discount now reaches every good outside segment A.
        discount.SegmentNegation = true;
        Assert.False(discount.IsGoodInMySegment(1, rows));
        Assert.True(discount.IsGoodInMySegment(2, rows));
    }

    [Fact]
    public void CountedQuantityMayNotBeNegativeAndTheCorrectedRowPasses()
    {
        var row = new ActualQuantitiesCheck.ActualQuantitiesCheckRow { MTCode = "A", UnitCode = "pc", ActualQuantity = -1m };
        var info = new ErrorInfo();

        // A negative count marks the ErrorInfo critical and sets HasValidationError. Validating
        // again after correcting it to zero clears the flag.
        row.Validate(info);
        Assert.Equal(ErrorType.Critical, info.ErrorType);
        Assert.True(row.HasValidationError);

        row.ActualQuantity = 0m;
        row.Validate(new ErrorInfo());
        Assert.False(row.HasValidationError);
    }
}
