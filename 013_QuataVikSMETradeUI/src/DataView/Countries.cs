/*
 * Shows the countries directory as a grid. The constructor attaches a countries data provider
 * built on a new trade client and then fills the grid columns. Before each load the rows are
 * sorted by Code ascending, but only if the panel has no sort yet.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10019)]
public class Countries : TradeDirectoryDataView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
{
    #region Properties

    public override short DirectoryType
    {
        get { return DirectoryTypeSE.Countries; }
    }

    public override string HelpId
    {
        get { return "Purchases_Lists_Otherlists_Countries"; }
    }
    #endregion

    #region Ctor
    public Countries()
    {
        // The provider is assigned before FillColumnsFromDataProvider is called, the same order
        // every directory view in this folder uses.
        DataProvider = new CountriesDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Methods

    public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // A sort the user has already chosen is kept, so the Code sort only acts as a first-time
        // default.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    public override string Caption => Resources.Countries;

    #endregion
}
