using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Helpers;

namespace QuataVik.SME.Trade.Common.Tests;

public class PriceCalculationTests
{
    [Fact]
    public void DramDocumentRowIsSplitIntoNetAndVatInBothCurrencies()
    {
        // 1200 dram with VAT inside (type "2") at 20%, the option currency at 400 dram.
        PriceHelper.CalcNNCAndCurWithoutVATSumAndVATSum(1200m, "2", true, 20m, 10m,
            "AMD", new ExchangeRate(), "USD", new ExchangeRate(1m, 400m),
            out var netDram, out var netUsd, out var vatDram, out var vatUsd);

        Assert.Equal(200m, vatDram);
        Assert.Equal(1000m, netDram);
        Assert.Equal(0.5m, vatUsd);
        Assert.Equal(3m, netUsd);
    }

    [Fact]
    public void OptionCurrencyDocumentIsConvertedToDram()
    {
        // 10 USD with VAT on top (type "1") at 20%, one dollar for 400 dram.
        PriceHelper.CalcNNCAndCurWithoutVATSumAndVATSum(10m, "1", true, 20m, 10m,
            "USD", new ExchangeRate(1m, 400m), "USD", new ExchangeRate(1m, 400m),
            out var netDram, out var netUsd, out var vatDram, out var vatUsd);

        Assert.Equal(2m, vatUsd);
        Assert.Equal(800m, vatDram);
        Assert.Equal(4000m, netDram);
        Assert.Equal(12m, netUsd);
    }

    [Theory]
    [InlineData("1", "1", true, 1000, 1000)]   // VAT kept inside by the document: unchanged
    [InlineData("2", "1", true, 1000, 1200)]   // VAT added on top
    [InlineData("1", "2", true, 1200, 1000)]   // included VAT taken off
    [InlineData("2", "2", true, 1200, 1200)]
    [InlineData("3", "5", true, 1000, 900)]    // reduced rate of 10% taken off
    [InlineData("2", "1", false, 1000, 1000)]  // a partner that pays no VAT
    [InlineData("1", "9", true, 1000, 0)]      // an unknown row type gives nothing
    public void RowSumDependsOnDocumentAndRowVatTypes(string vatType, string rowVatType, bool itemVat, decimal sum, decimal expected)
    {
        Assert.Equal(expected, PriceHelper.CalcSumDependOnVATType(sum, vatType, rowVatType, itemVat, 20m, 10m));
    }

    [Fact]
    public void ConversionRoundsAndGuardsAgainstZeroRates()
    {
        Assert.Equal(3.33m, PriceHelper.GetSumCurr(1000m, new ExchangeRate(1m, 300m)));
        Assert.Equal(1000m / 300m, PriceHelper.GetSumCurr(1000m, new ExchangeRate(1m, 300m), roundResult: false));
        Assert.Equal(0m, PriceHelper.GetSumCurr(1000m, new ExchangeRate(1m, 0m)));
        Assert.Equal(0m, PriceHelper.GetSumNNC(10m, new ExchangeRate(0m, 400m)));
    }

    [Theory]
    [InlineData("1", 1050, 50)]     // the fee sits inside the amount
    [InlineData("2", 1260, 50)]     // VAT inside (210) is taken off first: 1050 left
    [InlineData("1", 0, 0)]
    public void EnvironmentalFeeIsTakenFromTheSaleAmount(string vatType, decimal sale, decimal expected)
    {
        Assert.Equal(expected, PriceHelper.GetEnvironmentalFeeAmount(sale, 5m, true, vatType, 20m, 10m));
    }
}
