using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Tests;

public class TradeSettingsTests
{
    [Fact]
    public void PeriodSettingsDefaultToTheCurrentYear()
    {
        var begin = Definitions.DateBegin;

        Assert.Equal((short)ParameterId.DateBegin, begin.Id);
        Assert.True(begin.UserParam);
        Assert.Equal($"{DateTime.Today.Year}0101", begin.DefaultValue);
        Assert.Equal($"{DateTime.Today.Year}1231", Definitions.DateEnd.DefaultValue);
    }

    [Fact]
    public void VatTypesAreSelectedByValueWithCommonCaptions()
    {
        LanguageService.Language = Language.English;

        Assert.Same(VatTypesSE.CostWithoutVAT, VatTypesSE.FromValue(VatTypesSE.CostWithoutVATConst));
        Assert.Equal(SME.Common.Resources.CostWithInVAT + "%", VatTypesSE.FromValue("5").Caption);
    }
}
