/*
 * Calls the static ValidationService checks directly and compares each ASException's message with
 * its Resources format, and where given its FieldName.
 */
using QuataVik.SME.Common;
using Xunit;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// The checks a persistable object runs on its fields before saving.
/// </summary>
public class ValidationServiceTests
{
    [Fact]
    public void NumberLengthCountsThePointAndDecimalsAndPrecisionSignAndPercentBoundThrowForTheField()
    {
        // 999.99 fits length 6 with two decimals. 1000 fails, because counting the point and both
        // decimals as 1000.00 gives 7 characters. 1.234 has three decimals against a precision of
        // 2.
        ValidationService.ValidateNumber("Qty", "Quantity", 999.99m, 6, 2);
        // 100 is the highest percent accepted; 100.01 and negative values fail.
        ValidationService.ValidatePercent("Rate", "Rate", 100m);

        var tooLong = Assert.Throws<ASException>(() => ValidationService.ValidateNumber("Qty", "Quantity", 1000m, 6, 2));
        Assert.Equal(string.Format(Resources.InvalidNumberLength, "Quantity", 0, 6), tooLong.Message);
        Assert.Equal("Qty", tooLong.FieldName);

        var tooPrecise = Assert.Throws<ASException>(() => ValidationService.ValidateNumber("Qty", "Quantity", 1.234m, 6, 2));
        Assert.Equal(string.Format(Resources.InvalidNumberPrecision, "Quantity", 0, 2), tooPrecise.Message);

        Assert.Equal(string.Format(Resources.ValueIsNegativeWithName, "Rate"),
            Assert.Throws<ASException>(() => ValidationService.ValidatePercent("Rate", "Rate", -1m)).Message);
        Assert.Equal(Resources.PercentLessHundred,
            Assert.Throws<ASException>(() => ValidationService.ValidatePercent("Rate", "Rate", 100.01m)).Message);
    }

    [Fact]
    public void OnlyOneFieldMayBeFilledAndWhitespaceCountsAsFilled()
    {
        // Empty and null count as not filled, so only A is filled here. In the next call C's
        // single space counts as filled, and the message joins A and C with a quote, comma, space
        // and quote between them.
        ValidationService.OnlyOneNotEmpty([("A", "x"), ("B", ""), ("C", null)]);

        var both = Assert.Throws<ASException>(() => ValidationService.OnlyOneNotEmpty([("A", "x"), ("B", null), ("C", " ")]));
        Assert.Equal(string.Format(Resources.OnlyOneFieldFromListCanBeNotEmpty, "A\", \"C"), both.Message);
    }
}
