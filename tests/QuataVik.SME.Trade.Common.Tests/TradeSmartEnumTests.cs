/*
 * Checks how DocumentHelpers.ConfigureDocumentDescription builds a cash document's description in
 * CashOut mode, with order number, date and amount, and in Default mode.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.Helpers;
using static QuataVik.SME.Common.Constants.Common;

namespace QuataVik.SME.Trade.Common.Tests;

public class TradeSmartEnumTests
{
    [Fact]
    public void CashDocumentDescriptionsFollowTheirMode()
    {
        // Set before building the text because the assertions expect English resources and
        // formatting. It is a static setting, so it stays changed for later code.
        LanguageService.Language = Language.English;
        var date = new DateOnly(2024, 3, 15);

        // The number is passed as " 7 " with spaces. The expected "N 7" shows they are trimmed,
        // and the amount 1234.5 appears at the end as 1,234.50.
        var cashOut = DocumentHelpers.ConfigureDocumentDescription(DocumentDescriptionMode.CashOut, "Cash out", " 7 ", date, 1234.5m, 3);
        var plain = DocumentHelpers.ConfigureDocumentDescription(DocumentDescriptionMode.Default, "Cash out", "7", date);

        Assert.StartsWith($"{SME.Common.Resources.OrderNumber}  3, Cash out N 7, ", cashOut);
        Assert.Contains("15/03/24", cashOut);
        Assert.EndsWith("1,234.50", cashOut);
        // The default form names type and number only.
        Assert.Equal("Cash out N 7", plain);
    }
}
