/*
 * Lists the storage and shop directory. The constructor first gives the view a
 * StoragesDataProvider over a new trade client and only then fills the columns from it;
 * DirectoryType and Caption set the directory kind and the title.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

/// <summary>
/// Storage (shop) directory list, opened by the navigator's storages entry.
/// </summary>
[DataView(DataProviderTypeSE.StoragesConst)]
public class StoragesDataView : TradeDirectoryDataView<StoragesDataProvider.DataRow, StoragesDataProvider.Param>
{
    public override short DirectoryType => DirectoryTypeSE.Storage;

    public StoragesDataView()
    {
        DataProvider = new StoragesDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }

    public override string Caption => QuataVik.SME.Common.Resources.StoragesAndShops;
}
