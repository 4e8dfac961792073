/*
 * Shows the producers directory as a grid. The constructor attaches a producers data provider on a
 * new trade client and fills the columns from it. Before each load the rows default to ascending
 * Code order, but only if the user has not already sorted the panel.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10039)]
public class Producers : TradeDirectoryDataView<ProducersDataProvider.DataRow, ProducersDataProvider.Param>
{
    #region Properties

    public override short DirectoryType
    {
        get { return DirectoryTypeSE.Producers; }
    }
    public override string HelpId
    {
        get { return "Purchases_Lists_Otherlists_Manufacturers"; }
    }
    #endregion

    #region Ctor
    public Producers()
    {
        // The provider is set before the columns are filled, the same order used by the other
        // directory views here.
        DataProvider = new ProducersDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Methods

    public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // A sort already chosen on the panel is left untouched.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    public override string Caption => Resources.Producers;


    #endregion
}
