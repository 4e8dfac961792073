/*
 * Shows the standard comments directory as a grid. The constructor attaches a standard comments
 * data provider on a new trade client and fills the columns from it. Before each load the rows are
 * sorted by Code ascending, but only when the panel has no sort yet.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView;

[DataView(10022)]
public class StandardComments : TradeDirectoryDataView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
{
    #region Properties

    public override short DirectoryType
    {
        get { return DirectoryTypeSE.StdCom; }
    }

    public override string HelpId
    {
        get { return "Purchases_Lists_Otherlists_Comments"; }
    }
    #endregion

    #region Ctor
    public StandardComments()
    {
        // The provider is assigned before the columns are filled, matching the other directory
        // views.
        DataProvider = new StandardCommentsDataProvider(TradeSettings.CreateTradeClient());
        FillColumnsFromDataProvider();
    }
    #endregion

    #region Methods

    public override void BeforeLoadData(Core.UI.DataViews.DataViewPanel dvp)
    {
        base.BeforeLoadData(dvp);
        // A user-chosen sort is kept; the Code sort only applies when none exists.
        if (!dvp.IsSorted)
        {
            dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
        }
    }

    public override string Caption => Resources.StandartComments;

    #endregion
}
