/*
 * Checks several helpers: PriceHelper.CalculateExtraPercent markup,
 * DocumentHelpers.IsValidPartnerEmployeeCardCode, the caption-to-code round trip in
 * POSTerminalHelpers, HoneywellHandler reading and validating a terminal file, and UIHelper's
 * keypad text joining.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Devices.Terminal;
using QuataVik.SME.Trade.UI.Helpers;
using Xunit;

namespace QuataVik.SME.Trade.UI.Tests;

/// <summary>
/// Issue 13: the markup of a receipt's sale price, the discount card code check, the card
/// terminal setting of a cash desk, a data collection terminal's file and the touch keypad's
/// number entry.
/// </summary>
public class PriceAndDeviceTests
{
    [Fact]
    public void MarkupIsOverThePurchasePriceInLocalCurrencyAndCappedAt999_99()
    {
        // 10 USD at 400 per 1 is 4000; sold at 5000 that is 25 %.
        Assert.Equal(25m, PriceHelper.CalculateExtraPercent(10m, 5000m, false, "1", "USD", new ExchangeRate(1m, 400m)));
        // A zero base leaves the price unconverted.
        Assert.Equal(50m, PriceHelper.CalculateExtraPercent(10m, 15m, false, "2", "USD", new ExchangeRate(0m, 400m)));
        // In local currency nothing is converted, so 150 against 200 is 25% below.
        Assert.Equal(-25m, PriceHelper.CalculateExtraPercent(200m, 150m, false, "2", "AMD", new ExchangeRate()));
        // 100 against 1 would be 9900%, so the result is capped at 999.99.
        Assert.Equal(999.99m, PriceHelper.CalculateExtraPercent(1m, 100m, false, "2", "AMD", new ExchangeRate()));
        // A zero purchase price also gives the cap instead of a division by zero.
        Assert.Equal(999.99m, PriceHelper.CalculateExtraPercent(0m, 100m, false, "2", "AMD", new ExchangeRate()));
    }

    [Fact]
    public void CardCodeMustHaveTheSetLengthAndStartWithOneOfThePrefixes()
    {
        // With no prefixes and the length check off any code passes. With the check on, only codes
        // of the set length 8 pass.
        Assert.True(DocumentHelpers.IsValidPartnerEmployeeCardCode("7", "", false, 8));
        Assert.True(DocumentHelpers.IsValidPartnerEmployeeCardCode("12345678", "", true, 8));
        Assert.False(DocumentHelpers.IsValidPartnerEmployeeCardCode("1234", "", true, 8));

        // The prefixes are separated by "||". 34abc starts with 34 and passes, and 56abc matches
        // none. 12abc fails once the length check is on, because it has five characters, not
        // eight.
        Assert.True(DocumentHelpers.IsValidPartnerEmployeeCardCode("34abc", "12||34", false, 8));
        Assert.False(DocumentHelpers.IsValidPartnerEmployeeCardCode("56abc", "12||34", false, 8));
        Assert.False(DocumentHelpers.IsValidPartnerEmployeeCardCode("12abc", "12||34", true, 8));
    }

    [Fact]
    public void TerminalTypeSettingIsStoredAsTheCodeOfTheCaptionShown()
    {
        // Each type's code, turned into its caption and back, must give the same code.
        foreach (var type in POSTerminalTypesSE.List)
        {
            Assert.Equal(type.Value, POSTerminalHelpers.GetPOSTerminalTypeCodeByCaption(POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode(type.Value)));
        }

        // A code with no matching type falls back to the None caption.
        Assert.Equal(POSTerminalTypesSE.None.Caption, POSTerminalHelpers.GetPOSTerminalTypeCaptionByCode("9"));
    }

    [Fact]
    public void TerminalFileGivesARowPerLineAndAnUnreadOrOverlongLineIsRejectedWithItsNumber()
    {
        var file = Path.GetTempFileName();
        // The file has four lines: a valid row, an empty line, an unparsable line, and a row with
        // a 21-digit barcode and a non-numeric quantity.
        File.WriteAllLines(file, ["P;4600000000017;3", "", "garbled", "P;" + new string('1', 21) + ";x"]);
        var handler = new HoneywellHandler();
        var rows = handler.Deserialize(file).ToList();
        File.Delete(file);

        // Four lines give three rows back: one valid, one null and one without a quantity.
        Assert.Equal(3, rows.Count);
        Assert.Equal(("4600000000017", 3m, 1), (rows[0].BarCode, rows[0].Quantity!.Value, rows[0].LineNumber));
        Assert.Null(rows[1]);
        Assert.Null(rows[2].Quantity);
        // A null row has no line to report, so its exception carries -1. The row without a
        // quantity throws with its own line number, 3.
        Assert.Equal(-1, Assert.Throws<TerminalHandlerException>(() => handler.Validate(false, rows[1], out _, out _)).LineNumber);
        Assert.Equal(3, Assert.Throws<TerminalHandlerException>(() => handler.Validate(false, rows[2], out _, out _)).LineNumber);
    }

    [Fact]
    public void KeypadInputIsJoinedAndCutToThePrecisionAfterTheDot()
    {
        // Appending 45 to 12.3 with precision 2 keeps two digits after the dot, giving 12.34.
        // Without a dot the digits are simply joined.
        Assert.Equal("12.34", UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight("12.3", "45", 2));
        Assert.Equal("7123", UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight("7", "123", 2));
        // Thousands commas are stripped and the decimal dot is kept.
        Assert.Equal("1234.5", UIHelper.RemoveRedundantCommaSymbolsOfText("1,234.5"));
    }
}
