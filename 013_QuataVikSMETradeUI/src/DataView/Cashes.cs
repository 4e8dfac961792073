using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Cash desk directory list, opened by the main view's cash desks tile.
/// </summary>
[DataView(DataProviderTypeSE.CashDesksConst)]
public class Cashes : TradeDirectoryDataView<Client.Models.Cashes, CashesDataProvider.Param>
{
    public override short DirectoryType => DirectoryTypeSE.Cash;

    public Cashes()
    {
        DataProvider = new CashesDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    public override string Caption => QuataVik.SME.Common.Resources.Cashes;
}
