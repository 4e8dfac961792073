using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using Xunit;
using TradeSE = QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.Tests;

/// <summary>
/// Issue 21: a command of the trade's Directory kind is taken, as 023's DataProvider kind is, for
/// the data provider it names.
/// </summary>
public class NavigationTests
{
    [Fact]
    public void DirectoryKindCommandIsFoundByItsDataProvider()
    {
        DefinitionMappingsService.Configure(typeof(TradeSE.UserAccessIdSE).Assembly);

        Assert.Equal(TradeSE.UserAccessIdSE.Goods.Value, SmartEnumHelper.GetDataProviderUserAccessId(TradeSE.DataProviderTypeSE.GoodsConst));
    }
}
